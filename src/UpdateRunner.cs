using System;
using System.Collections.Generic;
using Launcher.Core;

public class UpdateRunner : UpdateRunnerBase
{
    private readonly List<IUpdater> monomoons;

    public void EndTurn1(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn5(monomoon);
            monomoon.Update();
            RaiseEndedTurn3(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler1(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    private void RaiseEndingTurn1(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public UpdateRunner()
    {
        monomoons = new List<IUpdater>();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler1(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler1(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    public event EventHandler<IUpdater> MonomoonEndingTurn;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler2(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public long SumValues1()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler1(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler3(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler2(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaiseEndingTurn2(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn2(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn1(monomoon);
            monomoon.Update();
            RaiseEndedTurn6(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler2(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler3(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    public event EventHandler<IUpdater> PerformedStep;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler3(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler2(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndedTurn1(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    public void EndTurn3(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn4(monomoon);
            monomoon.Update();
            RaiseEndedTurn2(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    public void EndTurn4(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.Update();
            RaiseEndedTurn2(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler3(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler4(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaiseEndedTurn2(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    public void EndTurn5(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn5(monomoon);
            monomoon.Update();
            RaiseEndedTurn4(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler4(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler5(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    public long SumValues2()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler4(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    public long SumValues3()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler6(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler4(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler5(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler5(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler7(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaiseEndingTurn3(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler5(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndingTurn4(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn6(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn1(monomoon);
            monomoon.Update();
            RaiseEndedTurn6(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    private void RaiseEndingTurn5(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler6(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaiseEndedTurn3(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    private void RaiseEndedTurn4(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler7(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler8(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaiseEndingTurn6(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn7(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn4(monomoon);
            monomoon.Update();
            RaiseEndedTurn4(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    public long SumValues4()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler8(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler6(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    private void RaiseEndingTurn7(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler6(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler9(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler7(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public void EndTurn8(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn2(monomoon);
            monomoon.Update();
            RaiseEndedTurn6(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler7(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }

    private void RaiseEndedTurn5(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndingTurnHandler8(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn += handler;
    }

    public long SumValues5()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    public long SumValues6()
    {
        long total = 0L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    private void RaiseEndingTurn8(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler10(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaiseEndedTurn6(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    public void AddMonomoon<T>(T monomoon) where T : IUpdater
    {
        monomoons.Add(monomoon);
    }

    public void EndTurn9(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn3(monomoon);
            monomoon.Update();
            RaiseEndedTurn5(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    public long SumValuesPlusOne1()
    {
        long total = 1L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    public long SumValuesPlusOne2()
    {
        long total = 1L;
        foreach (IUpdater monomoon in monomoons)
        {
            total += monomoon.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler9(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddEndedTurnHandler11(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    public void EndTurn10(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.Update();
            RaiseEndedTurn2(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndedTurnHandler10(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaiseEndedTurn7(IUpdater monomoon)
    {
        PerformedStep?.Invoke(this, monomoon);
    }

    private void RaiseEndingTurn9(IUpdater monomoon)
    {
        MonomoonEndingTurn?.Invoke(this, monomoon);
    }

    public void EndTurn11(UpdatingContext context)
    {
        foreach (IUpdater monomoon in monomoons)
        {
            RaiseEndingTurn8(monomoon);
            monomoon.Update();
            RaiseEndedTurn3(monomoon);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveEndingTurnHandler8(EventHandler<IUpdater> handler)
    {
        MonomoonEndingTurn -= handler;
    }
}
