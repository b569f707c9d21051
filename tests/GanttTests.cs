/*
 * Builds the Gantt scene for each test, drives it with key and drag commands, and reads the data
 * rows, slots, bars and week columns the chart manager holds. As the tests expect, T adds the next
 * task row, Y lays out the bars, Alpha1 reorders rows, and drags move rows between slots. Dates
 * are compared as dd/MM/yyyy text against DateTime.Now, and bar positions and widths at 30 units
 * per day.
 */
using System;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class GanttTests
{
    private readonly GanttChartManager _manager;

    public GanttTests()
    {
        Host.Build("gantt");
        _manager = Scene.Find<GanttChartManager>("GanttChartManager");
    }

    private static GanttChartDataRow Row(string task)
    {
        return Scene.Find<GanttChartDataRow>("DataRow - " + task);
    }

    private static GanttChartDataSlot Slot(int i)
    {
        return Scene.Find<GanttChartDataSlot>("DataSlot" + i);
    }

    private static void Keys(string key, int times)
    {
        for (int i = 0; i < times; i++) Host.Run("key " + key);
    }

    /// <summary>
    /// Widths come out in the manager's bar order, which the tests compare with row order.
    /// </summary>
    private float[] BarWidths()
    {
        return _manager.ActiveBars.Select(bar => bar.BarRectTransform.sizeDelta.x).ToArray();
    }

    [Fact]
    public void KeysAddChainedRowsAndLayBarsByEffort()
    {
        // The three tasks take 1, 2 and 5 days: each row starts where the previous one ends, TaskC
        // ends 8 days from today, and the bars are 30, 60 and 150 wide at 30 per day.
        Keys("T", 3);

        Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), Row("TaskA").StartDateText.text);
        Assert.Equal(Row("TaskA").EndDateText.text, Row("TaskB").StartDateText.text);
        Assert.Equal(Row("TaskB").EndDateText.text, Row("TaskC").StartDateText.text);
        Assert.Equal(DateTime.Now.AddDays(8).ToString("dd/MM/yyyy"), Row("TaskC").EndDateText.text);
        Assert.Equal("Total - 8", Scene.Find<Text>("TotalTaskTime").text);

        Host.Run("key Y");
        Assert.Equal(new[] { 30f, 60f, 150f }, BarWidths());
    }

    [Fact]
    public void BarsPastAWeekAddColumnsDatedAWeekOn()
    {
        // 21 tasks are expected to span ten week columns, each 210 wide (7 days at 30), placed 210
        // further right and dated seven days after the one before.
        Keys("T", 21);
        Host.Run("key Y");

        var weeks = _manager.ActiveWeeks;
        Assert.Equal(10, weeks.Count);
        Assert.Equal(210f * 10, _manager.WeekColumnContainer.sizeDelta.x);
        for (int i = 1; i < 10; i++)
        {
            Assert.Equal(weeks[i - 1].WeekBeginning.AddDays(7).ToString("dd/MM/yyyy"), weeks[i].Date.text);
            Assert.Equal(210f * i, weeks[i].WeekRectTransform.anchoredPosition.x);
        }
        var first = _manager.ActiveDataRows[0].StartDate;
        for (int i = 0; i < 21; i++)
        {
            // A bar's day offset is the first start's weekday (Sunday is 0) plus the days since
            // that start; from a Wednesday, a row starting 5 days later sits at day 3 + 5 = 8, x =
            // 240.
            var day = (int)first.DayOfWeek + (_manager.ActiveDataRows[i].StartDate - first).Days;
            Assert.Equal(30f * day, _manager.ActiveBars[i].BarRectTransform.anchoredPosition.x);
        }
    }

    [Fact]
    public void ABarStartingWeeksPastTheLastColumnGetsTheColumnsBetween()
    {
        // TaskList is static and shared, so the edited task is put back in finally; otherwise
        // later tests would see a 15-day TaskA even after a failure.
        var taskA = GanttChartTaskList.TaskList[ETaskIDs.TaskA];
        GanttChartTaskList.TaskList[ETaskIDs.TaskA] = new GanttChartTask(ETaskIDs.TaskA, taskA.TaskDescription, 15, taskA.TaskDependancies);
        try
        {
            Keys("T", 2);
            Host.Run("key Y");
        }
        finally
        {
            GanttChartTaskList.TaskList[ETaskIDs.TaskA] = taskA;
        }

        // TaskB starts 15 days after TaskA; from a Friday (5) that is day 20, so 20 / 7 + 1 = 3
        // columns and the bar at x = 600.
        var day = (int)_manager.ActiveDataRows[0].StartDate.DayOfWeek + 15;
        Assert.Equal(day / 7 + 1, _manager.ActiveWeeks.Count);
        Assert.Equal(30f * day, _manager.ActiveBars[1].BarRectTransform.anchoredPosition.x);
    }

    [Fact]
    public void KeyOneMovesTheThirdRowFirstAndYChainsThatOrder()
    {
        Keys("T", 3);
        // Alpha1 is expected to move TaskC to the front; Y then restarts the chain from today in
        // that order, so the widths become 150, 30, 60.
        Host.Run("key Alpha1");
        Assert.Equal(new[] { Row("TaskC"), Row("TaskA"), Row("TaskB") }, _manager.ActiveDataRows);

        Host.Run("key Y");
        Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), Row("TaskC").StartDateText.text);
        Assert.Equal(Row("TaskC").EndDateText.text, Row("TaskA").StartDateText.text);
        Assert.Equal(Row("TaskA").EndDateText.text, Row("TaskB").StartDateText.text);
        Assert.Equal(new[] { 150f, 30f, 60f }, BarWidths());
    }

    [Fact]
    public void DragOntoARowSwapsThemAndOntoAnEmptySlotSendsItBack()
    {
        Keys("T", 3);
        // Dropping TaskC on slot 1 swaps it with TaskA, which moves to slot 3 with its parent and
        // slot link; a drop on empty slot 5 sends TaskB back to slot 2's container.
        Host.Run("drag DataRow - TaskC DataSlot1");

        Assert.Same(Row("TaskC"), Slot(1).DataRowInSlot);
        Assert.Same(Row("TaskA"), Slot(3).DataRowInSlot);
        Assert.Same(Slot(1).Container, Row("TaskC").transform.parent);
        Assert.Same(Slot(3).Container, Row("TaskA").transform.parent);
        Assert.Same(Slot(3), Row("TaskA").ContainingSlot);

        Host.Run("drag DataRow - TaskB DataSlot5");
        Assert.Null(Slot(5).DataRowInSlot);
        Assert.Same(Slot(2).Container, Row("TaskB").transform.parent);
    }

    [Fact]
    public void KeyTPastTheLastTaskAddsNoRow()
    {
        // After 23 presses the test expects 22 rows, so the last press adds nothing; the total is
        // 65.
        Keys("T", 23);

        Assert.Equal(22, _manager.ActiveDataRows.Count);
        Assert.Equal("Total - 65", Scene.Find<Text>("TotalTaskTime").text);
    }
}
