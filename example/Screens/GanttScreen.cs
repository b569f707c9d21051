/*
 * Builds the Gantt chart screen under a new inactive root, as a scene file would hold it. The
 * manager gets row, week-column and bar prefabs that sit in their own inactive holder, then its
 * containers, 22 data slots and a total text. Every field is wired before the root is activated at
 * the end, so the components on the screen wake with their references already set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Gantt chart: the manager with its row, week column and bar prefabs, the slots the rows sit in,
/// the containers of rows, weeks and bars, and the total of days. Keys T, Y and Alpha1 drive it.
/// </summary>
public static class GanttScreen
{
    private const float DayWidth = 30;
    private const float RowHeight = 40;
    private const int SlotCount = 22;

    public static void Build()
    {
        var root = Scene.Root("Gantt");
        var prefabs = Scene.Holder("Prefabs");

        var manager = Scene.Add<GanttChartManager>("GanttChartManager", root);
        manager.DataRowPrefab = DataRow(prefabs);
        manager.WeekColumnPrefab = WeekColumn(prefabs);
        var bar = Scene.Add<GanttChartGraphBar>("GraphBar", prefabs);
        // The bar prefab starts zero wide and 20 high.
        bar.BarRectTransform.sizeDelta = new Vector2(0, 20);
        manager.GanttGraphBarPrefab = bar.gameObject;

        manager.DataRowContainer = Scene.Rect(Scene.Add("DataRows", manager.gameObject));
        // Week columns and bars share the same 400 offset, so bars line up with the week columns.
        manager.WeekColumnContainer = Scene.Rect(Scene.Add("WeekColumns", manager.gameObject, 400, 0));
        manager.GraphBarContainer = Scene.Rect(Scene.Add("GraphBars", manager.gameObject, 400, 0));
        manager.DataSlots = Enumerable.Range(1, SlotCount).Select(i =>
        {
            // Slot i sits RowHeight times i down: slot 1 at -40 and slot 22 at -880, leaving the
            // band from 0 to -40 above the first slot free.
            var slot = Scene.Add(string.Format("DataSlot{0}", i), manager.DataRowContainer.gameObject, 0, -RowHeight * i).AddComponent<GanttChartDataSlot>();
            slot.Container = Scene.Rect(Scene.Add(string.Format("DataSlot{0}Container", i), slot.gameObject));
            return slot;
        }).ToList();
        manager.TotalTaskTime = Scene.Text("TotalTaskTime", manager.gameObject);

        root.SetActive(true);
    }

    private static GameObject DataRow(GameObject prefabs)
    {
        var row = Scene.Add<GanttChartDataRow>("DataRow", prefabs);
        row.TaskIdText = Scene.Text("TaskId", row.gameObject);
        row.DescriptionText = Scene.Text("Description", row.gameObject);
        row.DependenciesText = Scene.Text("Dependencies", row.gameObject);
        row.DurationText = Scene.Text("Duration", row.gameObject);
        row.StartDateText = Scene.Text("StartDate", row.gameObject);
        row.EndDateText = Scene.Text("EndDate", row.gameObject);
        return row.gameObject;
    }

    /// <summary>
    /// Seven days, Sunday first as DayOfWeek counts them, each a day wide with its centre a day on.
    /// </summary>
    private static GameObject WeekColumn(GameObject prefabs)
    {
        var week = Scene.Add<GanttChartWeek>("WeekColumn", prefabs);
        // The layout width matches the 210 of the rect below, so a layout group spaces the weeks
        // exactly seven days apart.
        week.gameObject.AddComponent<LayoutElement>().preferredWidth = DayWidth * 7;
        // The height is 40 times 23, which is 920: one row more than the 880 that the 22 slots
        // fill.
        week.WeekRectTransform.sizeDelta = new Vector2(DayWidth * 7, RowHeight * (SlotCount + 1));
        week.Date = Scene.Text("WeekDate", week.gameObject);
        week.DaySections = Enumerable.Range(0, 7).Select(i =>
        {
            var day = Scene.Add<GanttChartDay>(((DayOfWeek)i).ToString(), week.gameObject);
            day.DayId = (DayOfWeek)i;
            day.DayRectTransform.sizeDelta = new Vector2(DayWidth, RowHeight * SlotCount);
            // The centre of day i is 30 times i plus 15: Sunday at 15 and Saturday at 195.
            day.DayRectTransform.anchoredPosition = new Vector2(DayWidth * i + DayWidth / 2, 0);
            return day;
        }).ToArray();
        return week.gameObject;
    }
}
