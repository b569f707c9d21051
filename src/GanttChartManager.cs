/*
 * Drives a Gantt chart UI. The T key adds the next task from a fixed order as a data row in a free
 * slot, starting where the previous row ends, and shows the running total of days. The Y key
 * recomputes every row's dates in the current list order and rebuilds one bar per row. Each bar is
 * sized by day width and placed in the week column its start falls in, with columns added as
 * needed. The public slot methods let the dragged SelectedRow drop into an empty hovered slot,
 * swap with an occupied one, or go back to its base.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class GanttChartManager : MonoBehaviour {
    public GameObject DataRowPrefab;
    public GameObject WeekColumnPrefab;
    public GameObject GanttGraphBarPrefab;

    //A slot for a data row to live in.
    public List<GanttChartDataSlot> DataSlots;
    //Current rows filling the data slots.
    public List<GanttChartDataRow> ActiveDataRows;
    //The list of currently active weeks.
    public List<GanttChartWeek> ActiveWeeks;
    //The list of currently active bars.
    public List<GanttChartGraphBar> ActiveBars;

    //Where the data rows list will be placed.
    public RectTransform DataRowContainer;
    //where the week columns list will be placed.
    public RectTransform WeekColumnContainer;
    //Where the bars will be placed.
    public RectTransform GraphBarContainer;

    public Text TotalTaskTime;

    /// <summary>
    /// The row being dragged; AssignToSlot, AssignToBase and SwitchPriority all act on it, so it
    /// must be set before they are called.
    /// </summary>
    public GanttChartDataRow SelectedRow;

    //There is no way in hell I am seriously hard coding for 22 different entries.
    private ETaskIDs[] _ids;
    /// <summary>
    /// Counts of rows, week columns and bars created; _rowCount and _weekCount are used to index
    /// the previous entry in their lists.
    /// </summary>
    private int _rowCount;
    private int _weekCount;
    private int _barCount;
    /// <summary>
    /// DayOfWeek of the first bar's start (Sunday is 0), so GetActiveWeek counts days from the
    /// start of that week.
    /// </summary>
    private int _startDayBuffer;
    private int _maxIds {
        get { return _ids.Length; }
    }
    /// <summary>
    /// Index in _ids of the next task the T key will add.
    /// </summary>
    private int _idCounter;
    private int _totalDays;
    private float _weekWidth;
    /// <summary>
    /// X offset of the week column the next bar starts in, set by GetActiveWeek.
    /// </summary>
    private float _weekBuffer;
    /// <summary>
    /// Size of one day section, taken from the first week; bar widths are whole multiples of its x.
    /// </summary>
    private Vector2 _daySize;

    #region Init
    private void Awake () {
        _rowCount = 0; _weekCount = 0;
        _barCount = 0; _startDayBuffer = 0;

        ActiveDataRows = new List<GanttChartDataRow>();
        ActiveWeeks = new List<GanttChartWeek>();
        ActiveBars = new List<GanttChartGraphBar>();

        // Read before InitWeeks, so the first column widens the container by a whole week.
        _weekWidth = WeekColumnPrefab.GetComponent<LayoutElement>().preferredWidth;
        InitWeeks();
        InitTasks();

        // Read after InitWeeks because it needs the first week column's first day section.
        _daySize = ActiveWeeks[0].DaySections[0].DayRectTransform.sizeDelta;
    }

    //The List that maintians the order of tasks and doesn't need to be wildly different.
    private void InitTasks() {
        _ids = new ETaskIDs[] {
                ETaskIDs.TaskA, ETaskIDs.TaskB, ETaskIDs.TaskC, ETaskIDs.TaskD, ETaskIDs.TaskE, ETaskIDs.TaskF, ETaskIDs.TaskG, ETaskIDs.TaskH, ETaskIDs.TaskI,
                ETaskIDs.TaskJ, ETaskIDs.TaskK, ETaskIDs.TaskL, ETaskIDs.TaskM, ETaskIDs.TaskN, ETaskIDs.TaskO, ETaskIDs.TaskP, ETaskIDs.TaskQ, ETaskIDs.TaskR,
                ETaskIDs.TaskS, ETaskIDs.TaskT, ETaskIDs.TaskU, ETaskIDs.TaskV
        };
    }

    private void InitWeeks() {
        // Creates a single starting column; GetActiveWeek adds more when bars reach past it.
        for(int i = 0; i < 1; i++) {
            AddNewWeekColumn();
        }
    }
    #endregion

    #region AddNew
    /// <summary>
    /// Creates the task's row, chains its dates and puts it in the first free slot. For example,
    /// TaskA (1 day) then TaskB (2 days) gives A from now to now+1 and B from now+1 to now+3, for a
    /// total of 3. No bar is made here; bars appear only in ReorganiseDates.
    /// </summary>
    private void AddNewDataRow(ETaskIDs taskId) {
        GanttChartTask currentTask = GanttChartTaskList.TaskList[taskId];
        GameObject newRow = GameObject.Instantiate(DataRowPrefab, Vector3.zero, Quaternion.identity);
        GanttChartDataRow newRowObject = newRow.GetComponent<GanttChartDataRow>();
        newRow.transform.SetParent(DataRowContainer, false);
        newRow.name = String.Format("DataRow - {0}", taskId);
        DateTime startDate;
        DateTime endDate;

        newRowObject.GanntManager = this;

        if(_rowCount == 0) {
            startDate = DateTime.Now;
            endDate = startDate.AddDays(currentTask.TaskEffort);
        } else {
            startDate = ActiveDataRows[_rowCount - 1].EndDate;
            endDate = startDate.AddDays(currentTask.TaskEffort);
        }

        newRowObject.InitRow(currentTask.TaskId, currentTask.TaskDescription, currentTask.TaskDependancies, currentTask.TaskEffort, startDate, endDate);
        // AssignToSlotList uses First, so a free DataSlot must exist, or this throws before the
        // row is added to ActiveDataRows.
        AssignToSlotList(newRowObject);

        ActiveDataRows.Add(newRowObject);
        _rowCount++;
        _totalDays += currentTask.TaskEffort;
        TotalTaskTime.text = string.Format("Total - {0}", _totalDays);
    }

    /// <summary>
    /// Places column n at x = n * _weekWidth and widens the container by one week to match. The
    /// first week begins now, and each later one begins seven days after the previous week's
    /// beginning.
    /// </summary>
    private void AddNewWeekColumn() {
        GameObject newWeek = GameObject.Instantiate(WeekColumnPrefab, Vector3.zero, Quaternion.identity);
        GanttChartWeek newWeekObject = newWeek.GetComponent<GanttChartWeek>();
        newWeek.transform.SetParent(WeekColumnContainer, false);

        Vector2 newWeekPos = new Vector2(_weekWidth * _weekCount, 0);
        newWeekObject.WeekRectTransform.anchoredPosition = newWeekPos;

        WeekColumnContainer.sizeDelta += new Vector2(_weekWidth, 0.0f);
        newWeek.name += String.Format(" - {0}", _weekCount);

        if(_weekCount == 0) {
            newWeekObject.InitWeek(DateTime.Now);
        } else {
            DateTime weekStart = ActiveWeeks[_weekCount - 1].WeekBeginning.AddDays(7.0f);
            newWeekObject.InitWeek(weekStart);
        }

        ActiveWeeks.Add(newWeekObject);
        _weekCount++;
    }

    /// <summary>
    /// Creates one bar for a row. It picks the week column the start falls in, aligns the bar to
    /// the start weekday's day section, sizes it to taskLength days and takes its y from the row.
    /// </summary>
    private void AddGanttGraphBar(DateTime barStartDate, RectTransform dataRowRectTransform, int taskLength) {
        GameObject newBar = GameObject.Instantiate(GanttGraphBarPrefab, Vector3.zero, Quaternion.identity);
        GanttChartGraphBar newBarObject = newBar.GetComponent<GanttChartGraphBar>();
        newBar.transform.SetParent(GraphBarContainer, false);
    
        GanttChartWeek activeWeek;

        // The first bar uses the first column and fixes _startDayBuffer from its weekday; later
        // bars ask GetActiveWeek, which also updates _weekBuffer.
        if(_barCount == 0) {
            activeWeek = ActiveWeeks[0];
            _startDayBuffer = (int)barStartDate.DayOfWeek;
        } else {
            activeWeek = GetActiveWeek();
        }
   
        DayOfWeek startDay = barStartDate.DayOfWeek;

        Debug.LogError(String.Format("Bar should start on day {0}", startDay));
        // Matches the day section by weekday; its x is relative to the week, so _weekBuffer shifts
        // it into the right column.
        RectTransform barDay = activeWeek.DaySections.FirstOrDefault((day) => { return day.DayId == startDay; }).DayRectTransform;
        float barXCentre = barDay.anchoredPosition.x - _daySize.x / 2.0f + _weekBuffer;
   
        newBarObject.InitBar(taskLength);
        // Width is days times day width, e.g. a 3-day task with 40-unit days is 120 wide.
        newBarObject.BarRectTransform.sizeDelta = new Vector2(_daySize.x * taskLength, newBarObject.BarRectTransform.sizeDelta.y);
        newBarObject.BarRectTransform.anchoredPosition = new Vector2(barXCentre, dataRowRectTransform.localPosition.y);

        ActiveBars.Add(newBarObject);
        _barCount++;
    }
    #endregion

    #region Reorganise
    /// <summary>
    /// Rechains every row's dates in the current ActiveDataRows order, so a list reordered by
    /// Alpha1 gets new dates, then destroys all bars and builds them again.
    /// </summary>
    private void ReorganiseDates() {
        for(int i = 0; i < ActiveDataRows.Count; i++) {
            if(i == 0) {
                DateTime startDate = DateTime.Now;
                DateTime endTime = startDate.AddDays(ActiveDataRows[i].TaskDuration);
                ActiveDataRows[i].InitDates(startDate, endTime);
            } else {
                DateTime startDate = ActiveDataRows[i - 1].EndDate;
                DateTime endTime = startDate.AddDays(ActiveDataRows[i].TaskDuration);
                ActiveDataRows[i].InitDates(startDate, endTime);
            }
        }

        foreach(GanttChartGraphBar activeBar in ActiveBars) {
            Destroy(activeBar.gameObject);
        }

        ActiveBars.Clear();

        // Bars must be built in row order, because GetActiveWeek sums the lengths of bars already
        // in ActiveBars to find where the next one starts.
        foreach(GanttChartDataRow activeRow in ActiveDataRows) {
            AddGanttGraphBar(activeRow.StartDate, activeRow.DataRowRectTransform, activeRow.TaskDuration);
        }
    }
    #endregion

    /// <summary>
    /// Finds the week the next bar starts in: the lengths of bars built so far plus the first bar's
    /// weekday offset, divided by 7. For example, a first bar on Wednesday (3) followed by bars of
    /// 1 and 2 days gives 6, which is week 0; after a further 5-day bar it is 11, which is week 1.
    /// </summary>
    private GanttChartWeek GetActiveWeek() {
        int daysInPreviousWeeks = ActiveBars.Sum((bar) => { return bar.BarLength; });
        int activeDaySection = daysInPreviousWeeks + _startDayBuffer;
        int activeWeekSection = activeDaySection / 7;

        // AddGanttGraphBar reads this to move the bar's x into that column.
        _weekBuffer = activeWeekSection * _weekWidth;

        // Adds columns while a bar would start past the last week, so a bar may start several
        // weeks beyond the last column.
        while(activeWeekSection > ActiveWeeks.Count -1) {
            Debug.LogError("Should add week");
            AddNewWeekColumn();
        }

        return ActiveWeeks[activeWeekSection];
    }

    private void Update () {
        if(Input.GetKeyDown(KeyCode.T) && _idCounter < _maxIds) {
            ETaskIDs taskId = _ids[_idCounter];
            _idCounter++;
            AddNewDataRow(taskId);
        }

        if(Input.GetKeyDown(KeyCode.Y)) {
            ReorganiseDates();
        }

        if(Input.GetKeyDown(KeyCode.Alpha1) && ActiveDataRows.Count > 2) {
            // Does nothing with fewer than three rows; it moves the third row to the front without
            // recomputing dates.
            GanttChartDataRow checkHolder = ActiveDataRows[2];
            ActiveDataRows.Remove(checkHolder);
            ActiveDataRows.Insert(0, checkHolder);
        }
    }

    #region ReplaceCode
    /// <summary>
    /// Dropping onto an occupied hovered slot swaps rows; otherwise the row returns to base.
    /// </summary>
    public void RequestEndpoint() {
        SwitchPriority();
    }

    //Mostly useful if no rows were around, or returning to the holding slot.
    public void AssignToSlotList(GanttChartDataRow rowToAssign) {
        // First throws if every slot holds a row; the slot and row are then linked both ways.
        GanttChartDataSlot freeSlot = DataSlots.First((slot) => { return slot.DataRowInSlot == null; });
        freeSlot.DataRowInSlot = rowToAssign;
        rowToAssign.AssignToSlot(freeSlot);
    }

    public void AssignToSlot() {
        // Needs a slot with HoveringOver set, or First throws; ShouldAssignPhrase reports whether
        // such a slot exists and is empty.
        GanttChartDataSlot activeSlot = DataSlots.First((slot) => { return slot.HoveringOver; });
        activeSlot.DataRowInSlot = SelectedRow;
        SelectedRow.AssignToSlot(activeSlot);
    }

    public void AssignToBase() {
        SelectedRow.SetToBase();
    }

    /// <summary>
    /// True only when a hovered slot exists and holds no row.
    /// </summary>
    public bool ShouldAssignPhrase() {
        GanttChartDataSlot containingSlot = DataSlots.FirstOrDefault((slot) => { return slot.HoveringOver; });

        if(containingSlot == null) {
            return false;
        }

        return containingSlot && !containingSlot.DataRowInSlot;
    }

    public void SwitchPriority() {
        // Only a hovered slot that already holds a row qualifies; if there is none, the selected
        // row goes back to base.
        GanttChartDataSlot firstSlot = DataSlots.FirstOrDefault((slot) => { return slot.HoveringOver && slot.DataRowInSlot != null; });

        if(firstSlot == null) {
            Debug.LogError("No slot found.");
            //Send it back to where it were!
            AssignToBase();
            return;
        }

        // firstSlot is the slot being hovered, which already holds a row; secondSlot is the one the
        // dragged row came from.
        GanttChartDataRow firstRow = firstSlot.DataRowInSlot;
        GanttChartDataSlot secondSlot = SelectedRow.ContainingSlot;

        Debug.LogError(String.Format("Attempting to swap {0} to slot {1} containting dataRow {2}", SelectedRow.name, firstSlot.name, firstRow.name));
        //Each row is given the other's slot.
        firstSlot.DataRowInSlot = SelectedRow;
        secondSlot.DataRowInSlot = firstRow;
        firstRow.AssignToSlot(secondSlot);
        SelectedRow.AssignToSlot(firstSlot);
    }
    #endregion
}
