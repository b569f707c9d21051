/*
 * Defines the fixed catalogue of chart tasks: a value type holding a task's id, description,
 * effort and dependency ids, and a static dictionary mapping each of the 22 ids to its task. The
 * manager looks tasks up here by id when adding rows and uses the effort as the row's length in
 * days. A dependency list holding only ETaskIDs.None marks a task with no prerequisites. Adding
 * all 22 tasks gives a total of 65 days.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain value type, so copies taken from the dictionary do not change the stored entry's id,
/// description or effort.
/// </summary>
public struct GanttChartTask {
    public ETaskIDs TaskId;
    public string TaskDescription;
    public int TaskEffort;
    public List<ETaskIDs> TaskDependancies;

    /// <summary>
    /// Stores the given list reference as it is; every entry below passes a new list.
    /// </summary>
    public GanttChartTask(ETaskIDs taskId, string taskDescription, int taskEffort, List<ETaskIDs> dependancies) {
        TaskId = taskId;
        TaskDescription = taskDescription;
        TaskEffort = taskEffort;
        TaskDependancies = dependancies;
    }
}

public class GanttChartTaskList : MonoBehaviour {
    /// <summary>
    /// Static, so it is built once for the type and shared by every user without needing an
    /// instance. The collection initializer calls Add, which throws on a duplicate key.
    /// Dependencies can point at entries listed later, as TaskI depends on TaskK, and some tasks
    /// have two, as TaskF needs TaskB and TaskD.
    /// </summary>
    public static Dictionary<ETaskIDs, GanttChartTask> TaskList = new Dictionary<ETaskIDs, GanttChartTask>
    {
        {
            ETaskIDs.TaskA, new GanttChartTask(ETaskIDs.TaskA, Strings.GanttChartTaskStrings.TaskADescription, 1, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskB, new GanttChartTask(ETaskIDs.TaskB, Strings.GanttChartTaskStrings.TaskBDescription, 2, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskC, new GanttChartTask(ETaskIDs.TaskC, Strings.GanttChartTaskStrings.TaskCDescription, 5, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskD, new GanttChartTask(ETaskIDs.TaskD, Strings.GanttChartTaskStrings.TaskDDescription, 6, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskE, new GanttChartTask(ETaskIDs.TaskE, Strings.GanttChartTaskStrings.TaskEDescription, 3, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskF, new GanttChartTask(ETaskIDs.TaskF, Strings.GanttChartTaskStrings.TaskFDescription, 4, new List<ETaskIDs>{ ETaskIDs.TaskB, ETaskIDs.TaskD })
        },
        {
            ETaskIDs.TaskG, new GanttChartTask(ETaskIDs.TaskG, Strings.GanttChartTaskStrings.TaskGDescription, 4, new List<ETaskIDs>{ ETaskIDs.TaskE })
        },
        {
            ETaskIDs.TaskH, new GanttChartTask(ETaskIDs.TaskH, Strings.GanttChartTaskStrings.TaskHDescription, 2, new List<ETaskIDs>{ ETaskIDs.TaskF })
        },
        {
            ETaskIDs.TaskI, new GanttChartTask(ETaskIDs.TaskI, Strings.GanttChartTaskStrings.TaskIDescription, 4, new List<ETaskIDs>{ ETaskIDs.TaskK })
        },
        {
            ETaskIDs.TaskJ, new GanttChartTask(ETaskIDs.TaskJ, Strings.GanttChartTaskStrings.TaskJDescription, 5, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskK, new GanttChartTask(ETaskIDs.TaskK, Strings.GanttChartTaskStrings.TaskKDescription, 4, new List<ETaskIDs>{ ETaskIDs.TaskF, ETaskIDs.TaskG })
        },
        {
            ETaskIDs.TaskL, new GanttChartTask(ETaskIDs.TaskL, Strings.GanttChartTaskStrings.TaskLDescription, 5, new List<ETaskIDs>{ ETaskIDs.TaskF, ETaskIDs.TaskG})
        },
        {
            ETaskIDs.TaskM, new GanttChartTask(ETaskIDs.TaskM, Strings.GanttChartTaskStrings.TaskMDescription, 5, new List<ETaskIDs>{ ETaskIDs.TaskK })
        },
        {
            ETaskIDs.TaskN, new GanttChartTask(ETaskIDs.TaskN, Strings.GanttChartTaskStrings.TaskNDescription, 2, new List<ETaskIDs>{ ETaskIDs.TaskH, ETaskIDs.TaskL })
        },
        {
            ETaskIDs.TaskO, new GanttChartTask(ETaskIDs.TaskO, Strings.GanttChartTaskStrings.TaskODescription, 2, new List<ETaskIDs>{ ETaskIDs.TaskM })
        },
        {
            ETaskIDs.TaskP, new GanttChartTask(ETaskIDs.TaskP, Strings.GanttChartTaskStrings.TaskPDescription, 3, new List<ETaskIDs>{ ETaskIDs.TaskN })
        },
        {
            ETaskIDs.TaskQ, new GanttChartTask(ETaskIDs.TaskQ, Strings.GanttChartTaskStrings.TaskQDescription, 1, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskR, new GanttChartTask(ETaskIDs.TaskR, Strings.GanttChartTaskStrings.TaskRDescription, 1, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskS, new GanttChartTask(ETaskIDs.TaskS, Strings.GanttChartTaskStrings.TaskSDescription, 1, new List<ETaskIDs>{ ETaskIDs.TaskP })
        },
        {
            ETaskIDs.TaskT, new GanttChartTask(ETaskIDs.TaskT, Strings.GanttChartTaskStrings.TaskTDescription, 3, new List<ETaskIDs>{ ETaskIDs.TaskO })
        },
        {
            ETaskIDs.TaskU, new GanttChartTask(ETaskIDs.TaskU, Strings.GanttChartTaskStrings.TaskUDescription, 1, new List<ETaskIDs>{ ETaskIDs.None })
        },
        {
            ETaskIDs.TaskV, new GanttChartTask(ETaskIDs.TaskV, Strings.GanttChartTaskStrings.TaskVDescription, 1, new List<ETaskIDs>{ ETaskIDs.None })
        },
    };

}
