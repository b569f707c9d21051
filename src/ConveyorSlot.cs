/*
 * Marks a belt station, exposing its RectTransform and any machine standing there.
 */
using UnityEngine;

public class ConveyorSlot : MonoBehaviour
{
    public RectTransform SlotRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public ConveyorMachine Machine;
}
