/*
 * Holds one item in a machine. FillSlot records the item, its type and weight and shows FullSlot;
 * EmptySlot clears them and hides it.
 */
using UnityEngine;

public class MachineSlot : MonoBehaviour
{
    public bool SlotIsFull;

    public GameObject FullSlot;
    public EItemTypes ContainedItemType;
    public ConveyorItem ContainedItem;
    public int SlotWeight;

    public void FillSlot(ConveyorItem item)
    {
        SlotIsFull = true;
        ContainedItem = item;
        ContainedItemType = item.ItemType;
        SlotWeight = item.ItemWeight;
        FullSlot.SetActive(SlotIsFull);
    }

    public void EmptySlot()
    {
        // ContainedItemType keeps its last value; only the item, flag and weight are cleared.
        ContainedItem = null;
        SlotIsFull = false;
        SlotWeight = 0;
        FullSlot.SetActive(SlotIsFull);
    }
}
