/*
 * Runs an ordered list of update steps one at a time and reports progress through two events.
 * AddStep appends steps to the steps list in insertion order, and each PerformSteps method walks
 * that list. For every step it raises PerformingStep, calls the step's Update, raises
 * PerformedStep, then reads the static stop flag on UpdateRunnerBase. The GetOperationsCount
 * methods sum the counts the steps report, and the PlusOne variants start that sum at one. The Add
 * and Remove handler methods all change the same two event fields, and the private Raise methods
 * all fire them.
 */
using System;
using System.Collections.Generic;
using Launcher.Core;

public class UpdateRunner : UpdateRunnerBase
{
    /// <summary>
    /// Steps in the order they were added. Only AddStep fills it, and every PerformSteps and
    /// GetOperationsCount method reads it. Changing it while a PerformSteps loop is running, for
    /// example from an event handler that calls AddStep, makes the List enumerator throw
    /// InvalidOperationException when the loop moves to the next step.
    /// </summary>
    private readonly List<IUpdater> steps;

    /// <summary>
    /// Runs the steps in list order: PerformingStep fires, the step's Update runs, PerformedStep
    /// fires, then the stop flag is read. A stop request takes effect only between steps. For
    /// example, with steps A, B and C and a stop set during B's Update, B still gets PerformedStep
    /// and C never starts. If Update throws, the exception leaves the loop and no PerformedStep is
    /// raised for that step.
    /// </summary>
    public void PerformSteps1(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            // Handlers see the step before its Update starts, and a handler that throws ends the
            // run before that step executes.
            RaisePerformingStep5(step);
            step.Update();
            RaisePerformedStep3(step);
            // StopRequested is read through the type, not through this instance, so one request is
            // seen by every runner in the process. This class only reads it and never clears it.
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Subscribes to PerformingStep. Adding the same handler twice makes it run twice per step, and
    /// undoing that takes two removals.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler1(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    /// <summary>
    /// Fires PerformingStep with this runner as sender. The ?. reads the delegate once, so nothing
    /// happens when there are no subscribers, and a handler removed on another thread at that
    /// moment cannot cause a NullReferenceException.
    /// </summary>
    private void RaisePerformingStep1(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    /// <summary>
    /// Starts with an empty step list. A run before any AddStep therefore does nothing, and the
    /// operation counts come out as 0, or 1 for the PlusOne variants.
    /// </summary>
    public UpdateRunner()
    {
        steps = new List<IUpdater>();
    }

    /// <summary>
    /// Unsubscribes from PerformedStep. Removing a handler that was never added leaves the event
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler1(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler1(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    /// <summary>
    /// Raised just before a step's Update. The IUpdater argument is the step about to run, and
    /// handlers are invoked in subscription order on the thread running the loop.
    /// </summary>
    public event EventHandler<IUpdater> PerformingStep;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler2(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    /// <summary>
    /// Sums GetOperationsCount over all steps into a long. For example, steps reporting 120 and 30
    /// give 150, and an empty list gives 0. Each step is asked again on every call, and nothing is
    /// cached.
    /// </summary>
    public long GetOperationsCount1()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    /// <summary>
    /// Unsubscribes from PerformingStep. If the handler was added more than once, only one
    /// subscription is removed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler1(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler3(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler2(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaisePerformingStep2(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    /// <summary>
    /// Follows the same sequence as PerformSteps1: raise PerformingStep, call Update, raise
    /// PerformedStep, then return if the static flag is set. The Raise helpers it calls differ only
    /// in name and fire the same events.
    /// </summary>
    public void PerformSteps2(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep1(step);
            step.Update();
            RaisePerformedStep6(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler2(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler3(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    /// <summary>
    /// Raised after a step's Update returns normally and before the stop flag is checked, so the
    /// last step run is still reported when a stop was requested during it.
    /// </summary>
    public event EventHandler<IUpdater> PerformedStep;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler3(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler2(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    /// <summary>
    /// Fires PerformedStep with the finished step. Every RaisePerformedStep variant has this same
    /// null-tolerant body.
    /// </summary>
    private void RaisePerformedStep1(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    /// <summary>
    /// Runs the same loop. Because StopRequested is checked only after each step, a flag already
    /// set before this call still lets the first step run and be reported.
    /// </summary>
    public void PerformSteps3(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep4(step);
            step.Update();
            RaisePerformedStep2(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Runs the same step loop. Its Raise helpers run every handler synchronously, so a slow
    /// handler delays the next Update.
    /// </summary>
    public void PerformSteps4(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep8(step);
            step.Update();
            RaisePerformedStep2(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler3(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler4(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaisePerformedStep2(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    /// <summary>
    /// Runs the same sequence again; only the names of the Raise helpers differ.
    /// </summary>
    public void PerformSteps5(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep5(step);
            step.Update();
            RaisePerformedStep4(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler4(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler5(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    /// <summary>
    /// Computes the same total as GetOperationsCount1: a long sum of the count each step reports.
    /// </summary>
    public long GetOperationsCount2()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler4(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    public long GetOperationsCount3()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler6(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler4(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler5(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler5(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler7(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaisePerformingStep3(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler5(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    private void RaisePerformingStep4(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    public void PerformSteps6(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep1(step);
            step.Update();
            RaisePerformedStep6(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    private void RaisePerformingStep5(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler6(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaisePerformedStep3(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    private void RaisePerformedStep4(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler7(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler8(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaisePerformingStep6(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    public void PerformSteps7(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep4(step);
            step.Update();
            RaisePerformedStep4(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    public long GetOperationsCount4()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler8(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler6(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    private void RaisePerformingStep7(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler6(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler9(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler7(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    public void PerformSteps8(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep2(step);
            step.Update();
            RaisePerformedStep6(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler7(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }

    private void RaisePerformedStep5(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformingStepHandler8(EventHandler<IUpdater> handler)
    {
        PerformingStep += handler;
    }

    public long GetOperationsCount5()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    public long GetOperationsCount6()
    {
        long total = 0L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    private void RaisePerformingStep8(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler10(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    private void RaisePerformedStep6(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    /// <summary>
    /// Appends the step to the end of the list, so steps run in the order they were added. A
    /// value-type T is boxed when stored as IUpdater. There is no duplicate check, so adding the
    /// same step twice runs its Update twice and counts its operations twice.
    /// </summary>
    public void AddStep<T>(T step) where T : IUpdater
    {
        steps.Add(step);
    }

    public void PerformSteps9(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep3(step);
            step.Update();
            RaisePerformedStep5(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Works like GetOperationsCount1 except that the running total starts at 1. The result is
    /// therefore one more than the plain sum: steps reporting 4 and 5 give 10, and an empty list
    /// gives 1.
    /// </summary>
    public long GetOperationsCountPlusOne1()
    {
        long total = 1L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    /// <summary>
    /// Computes the same start-at-one sum as GetOperationsCountPlusOne1.
    /// </summary>
    public long GetOperationsCountPlusOne2()
    {
        long total = 1L;
        foreach (IUpdater step in steps)
        {
            total += step.GetOperationsCount();
        }
        return total;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler9(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddPerformedStepHandler11(EventHandler<IUpdater> handler)
    {
        PerformedStep += handler;
    }

    /// <summary>
    /// Runs the same loop: raise, Update, raise, then stop check, with a stop honoured only after
    /// the current step is reported.
    /// </summary>
    public void PerformSteps10(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep8(step);
            step.Update();
            RaisePerformedStep2(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformedStepHandler10(EventHandler<IUpdater> handler)
    {
        PerformedStep -= handler;
    }

    private void RaisePerformedStep7(IUpdater step)
    {
        PerformedStep?.Invoke(this, step);
    }

    private void RaisePerformingStep9(IUpdater step)
    {
        PerformingStep?.Invoke(this, step);
    }

    public void PerformSteps11(UpdatingContext context)
    {
        foreach (IUpdater step in steps)
        {
            RaisePerformingStep8(step);
            step.Update();
            RaisePerformedStep3(step);
            if (UpdateRunnerBase.StopRequested)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Unsubscribes from PerformingStep. Like every Remove method here, it changes only this
    /// runner's event.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void RemovePerformingStepHandler8(EventHandler<IUpdater> handler)
    {
        PerformingStep -= handler;
    }
}
