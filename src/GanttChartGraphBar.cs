/*
 * Stores a graph bar's length, set through InitBar, and exposes its RectTransform.
 */
using UnityEngine;

public class GanttChartGraphBar : MonoBehaviour
{
	public int BarLength;

	public RectTransform BarRectTransform
	{
		get { return GetComponent<RectTransform>(); }
	}

	public void InitBar(int length)
	{
		BarLength = length;
	}
}
