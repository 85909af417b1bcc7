/*
 * Counts how many tasks in a fixed array are currently in the Running state, through a set of
 * methods and a property that repeat the same query. The array reference is stored once at
 * construction, so each call reads the live Status of the same Task objects, and repeated calls
 * can give different results as those tasks start or finish. Null entries are skipped, and tasks
 * that are waiting, created or completed are not counted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Launcher.Core;
public class RunningTaskCounter
: ITaskMonitor
{
/// <summary>
/// Holds the caller's own array, not a copy, so replacing elements in that array later changes what
/// every counter sees; readonly fixes only the reference.
/// </summary>
private readonly Task[] tasks;
/// <summary>
/// A null argument is accepted here; the counters then take their null branch instead of throwing.
/// </summary>
public RunningTaskCounter(Task[] tasks)
{
this.tasks = tasks;
}
/// <summary>
/// Every counter below walks the whole array on each call, so the cost grows with the array length
/// and nothing is cached.
/// </summary>
public int GetRunningCount1()
{
// Without this check Enumerable.Count would throw ArgumentNullException on a null source.
if(tasks != null)
{
// The null test comes before Status so empty slots are skipped instead of raising
// NullReferenceException; for example {running, null, completed} yields 1.
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
// A missing array is reported as zero running tasks.
return 0;
}
public int GetRunningCount2()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount3()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount4()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount5()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount6()
{
if(tasks != null)
{
// TaskStatus.Running is set only while a task's delegate is executing, so a task that is queued
// but not yet started is not counted.
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount7()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount8()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount9()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount10()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}

/// <summary>
/// The property runs the same query on every read, so two reads in a row can disagree if tasks
/// change state between them.
/// </summary>
public int RunningCount {get{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
}
public int GetRunningCount11()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount12()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount13()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount14()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount15()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount16()
{
if(tasks != null)
{
// An empty array gives 0 here, because Count finds no match.
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount17()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount18()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount19()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount20()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount21()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount22()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount23()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount24()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount25()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount26()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount27()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount28()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount29()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount30()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount31()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
public int GetRunningCount32()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount33()
{
if(tasks != null)
{
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 0;
}
public int GetRunningCount34()
{
if(tasks != null)
{
// The result is not an atomic snapshot: each Status is read at a different moment, so while tasks
// start or finish at the same time the count can mix states from different instants.
return tasks.Count(
 t => t != null && t.Status == TaskStatus.Running);
}
return 1;
}
}
