/*
 * Tracks whether the pointer is over this slot through Unity's pointer enter and exit events, so
 * HoveringOver reflects the current hover state for the slot's data row.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GanttChartDataSlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public bool HoveringOver;
	public GanttChartDataRow DataRowInSlot;
	public RectTransform Container;

	public void OnPointerEnter(PointerEventData eventData)
	{
		HoveringOver = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		HoveringOver = false;
	}
}
