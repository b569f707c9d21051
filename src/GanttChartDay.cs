/*
 * Holds a chart day's weekday and date and exposes its RectTransform.
 */
using System;
using UnityEngine;

public class GanttChartDay : MonoBehaviour
{
	public DayOfWeek DayId;
	public DateTime Date;

	public RectTransform DayRectTransform
	{
		get { return GetComponent<RectTransform>(); }
	}
}
