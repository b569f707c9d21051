using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A machine at one station of the lower belt: it takes what arrives there and, when operated, puts
/// its product back on the belt at that station.
/// </summary>
public class ConveyorMachine : MonoBehaviour
{
    public LowerConveyorBelt LowerBelt;
    // The machine's station on the lower belt
    public int MachineSlot;
    public List<MachineSlot> MachineSlots;
    public int FilledSlots;
    public int MachineWeight;
    public int MachineWaste;
    public EItemTypes ItemProduced;

    public virtual bool HasEmptySlot
    {
        get { return MachineSlots.Any(slot => !slot.SlotIsFull); }
    }

    public virtual void FillSlot(ConveyorItem itemToFillSlot)
    {
        MachineSlots.First(slot => !slot.SlotIsFull).FillSlot(itemToFillSlot);
        FilledSlots += 1;
        CalculateMachineWeight();
    }

    public virtual void EmptySlots()
    {
        foreach (var slot in MachineSlots)
        {
            slot.EmptySlot();
        }
        FilledSlots = 0;
        CalculateMachineWeight();
    }

    /// <summary>
    /// Needs something loaded and its station free, so the product has room to appear there.
    /// </summary>
    public virtual void OperateMachine()
    {
        if (FilledSlots == 0 || LowerBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == MachineSlot))
            return;

        SetupRefinedItem(ContainsBrokenMaterial());
        EmptySlots();
    }

    public void SetupRefinedItem(bool isBroken)
    {
        LowerBelt.ReaddItemToBelt(MachineSlot, ItemProduced, MachineWeight - MachineWaste, isBroken);
    }

    public virtual bool ContainsBrokenMaterial()
    {
        return MachineSlots.Any(slot => slot.SlotIsFull &&
            (slot.ContainedItemType == EItemTypes.RawMaterialBrokenMetal || slot.ContainedItem.ItemIsBroken));
    }

    public virtual void DiscardMachineContents()
    {
        EmptySlots();
    }

    public virtual void CalculateMachineWeight()
    {
        MachineWeight = MachineSlots.Sum(slot => slot.SlotWeight);
    }
}
