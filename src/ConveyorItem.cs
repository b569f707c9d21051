using UnityEngine;

/// <summary>
/// One piece on a belt: its type, weight and the station it stands at.
/// </summary>
public class ConveyorItem : MonoBehaviour
{
    public EItemTypes ItemType;
    public int ItemId;
    public int ItemWeight;
    public bool ItemIsBroken;
    public int ConveyorPosition;
    public ConveyorBelt Belt;

    public RectTransform ConveyorRect
    {
        get { return GetComponent<RectTransform>(); }
    }

    /// <summary>
    /// A piece of metal weighs as much as it is long.
    /// </summary>
    public void InitMaterial(int length)
    {
        ItemWeight = length;
    }

    public void IncrementConveyorPosition()
    {
        ConveyorPosition++;
    }
}
