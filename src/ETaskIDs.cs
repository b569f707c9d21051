/// <summary>
/// The Gantt chart's tasks; None marks a task with no dependency.
/// </summary>
public enum ETaskIDs
{
    None,
    TaskA,
    TaskB,
    TaskC,
    TaskD,
    TaskE,
    TaskF,
    TaskG,
    TaskH,
    TaskI,
    TaskJ,
    TaskK,
    TaskL,
    TaskM,
    TaskN,
    TaskO,
    TaskP,
    TaskQ,
    TaskR,
    TaskS,
    TaskT,
    TaskU,
    TaskV
}
