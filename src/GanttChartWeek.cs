/*
 * Holds one week column: its day sections, the date it begins, and a label showing that date
 * formatted with Strings.DateFormatting.EnUK.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GanttChartWeek : MonoBehaviour {
    public GanttChartDay[] DaySections;
    public DateTime WeekBeginning;
    public Text Date;

    public RectTransform WeekRectTransform {
        get { return GetComponent<RectTransform>(); }
    }

    public void InitWeek(DateTime weekBeginning) {
        WeekBeginning = weekBeginning;
        Date.text = weekBeginning.ToString(Strings.DateFormatting.EnUK);
    }
}
