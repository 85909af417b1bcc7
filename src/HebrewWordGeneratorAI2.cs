using System;
using System.Collections.Generic;

public class HebrewWordGeneratorAI2 : WWVWVWVVWWVVVWVWVWVWWWVWVWWWVVVWWWWVVVWVVVWWVVW
{
    private readonly List<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> monomoons;

    public void EndTurn1(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn5(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn3(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler1(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    private void RaiseEndingTurn1(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public HebrewWordGeneratorAI2()
    {
        monomoons = new List<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW>();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler1(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler1(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    public event EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> MonomoonEndingTurn;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler2(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public long SumValues1()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler1(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler3(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler2(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    private void RaiseEndingTurn2(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn2(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn1(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn6(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler2(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler3(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    public event EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> MonomoonEndedTurn;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler3(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler2(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndedTurn1(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    public void EndTurn3(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn4(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn2(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    public void EndTurn4(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn2(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler3(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler4(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    private void RaiseEndedTurn2(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    public void EndTurn5(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn5(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn4(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler4(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler5(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    public long SumValues2()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler4(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    public long SumValues3()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler6(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler4(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler5(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler5(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler7(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    private void RaiseEndingTurn3(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler5(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndingTurn4(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn6(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn1(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn6(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    private void RaiseEndingTurn5(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler6(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    private void RaiseEndedTurn3(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    private void RaiseEndedTurn4(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler7(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler8(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    private void RaiseEndingTurn6(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn7(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn4(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn4(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    public long SumValues4()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler8(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler6(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    private void RaiseEndingTurn7(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler6(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler9(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler7(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public void EndTurn8(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn2(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn6(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler7(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndedTurn5(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler8(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public long SumValues5()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    public long SumValues6()
    {
        long total = 0L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    private void RaiseEndingTurn8(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler10(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    private void RaiseEndedTurn6(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    public void AddMonomoon<T>(T monomoon) where T : WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW
    {
        monomoons.Add(monomoon);
    }

    public void EndTurn9(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn3(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn5(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    public long SumValuesPlusOne1()
    {
        long total = 1L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    public long SumValuesPlusOne2()
    {
        long total = 1L;
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            total += monomoon.WVWWWVVWVVVVVWVVWWWVWWVVVWWVWVVVWWVWVVVVVWVVWWV();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler9(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler11(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn += handler;
    }

    public void EndTurn10(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn2(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler10(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndedTurn -= handler;
    }

    private void RaiseEndedTurn7(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndedTurn?.Invoke(this, monomoon);
    }

    private void RaiseEndingTurn9(WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn11(WVWVWWWVVVWVVVVWVVWVWVVVWVVVWWWWWVWVWWWVWWWWWWV context)
    {
        foreach (WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.WWVWVWVWWWVWWVVWWVVWVVVWWWVWVWVVWWVWWVWVVWWWVWV();
            RaiseEndedTurn3(monomoon);
            if (WVVWVVVVVWWVVWVVVWWVWVWVWWWVWWWWVVVVVVVWWWVVWWW.VWVVWVWWWWWVWVVWVVVWWWWVWVVWVWWVWVWWWVWVVVWVVWW)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler8(EventHandler<WVWWWWVVVVVVWVVWWVVWVWVWVVVVWVWVWVWWWVVVVWWVWVW> handler)
    {
        MonomoonEndingTurn -= handler;
    }
}
