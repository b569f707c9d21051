using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Strings;

/// <summary>
/// One task's row: shows its id, description, dependencies, duration and dates, and is dragged between
/// the manager's data slots.
/// </summary>
public class GanttChartDataRow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GanttChartManager GanntManager;
    public GanttChartDataSlot ContainingSlot;

    public DateTime StartDate;
    public DateTime EndDate;
    public int TaskDuration;

    public Text TaskIdText;
    public Text DescriptionText;
    public Text DependenciesText;
    public Text DurationText;
    public Text StartDateText;
    public Text EndDateText;

    public RectTransform DataRowRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public void InitRow(ETaskIDs taskId, string description, List<ETaskIDs> dependencies, int effort, DateTime startDate, DateTime endDate)
    {
        TaskIdText.text = taskId.ToString();
        DescriptionText.text = description;
        DependenciesText.text = string.Join(", ", dependencies);
        TaskDuration = effort;
        DurationText.text = effort.ToString();
        InitDates(startDate, endDate);
    }

    public void InitDates(DateTime startDate, DateTime endDate)
    {
        StartDate = startDate;
        EndDate = endDate;
        StartDateText.text = startDate.ToString(DateFormatting.EnUK);
        EndDateText.text = endDate.ToString(DateFormatting.EnUK);
    }

    /// <summary>
    /// Places the row at the centre of the slot's container.
    /// </summary>
    public void AssignToSlot(GanttChartDataSlot slot)
    {
        ContainingSlot = slot;
        transform.SetParent(slot.Container, false);
        DataRowRectTransform.anchoredPosition = Vector2.zero;
    }

    public void SetToBase()
    {
        AssignToSlot(ContainingSlot);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        GanntManager.SelectedRow = this;
        // Lifted out to the manager, keeping its place on screen, so it draws above the slots.
        transform.SetParent(GanntManager.transform, true);
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GanntManager.RequestEndpoint();
    }
}
