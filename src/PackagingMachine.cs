/*
 * Packs fitted material into cardboard. Cardboard fills the base MachineSlots and fitted material
 * fills FittedMaterialSlot. OperateMachine outputs an item only when both are loaded and the lower
 * belt position is clear. The machine weight is the fitted slot's weight, recomputed when that
 * slot fills or empties.
 */
using System.Linq;
using UnityEngine;

public class PackagingMachine : ConveyorMachine
{
    /// <summary>
    /// True only while no cardboard is loaded; the upper belt reads this before moving.
    /// </summary>
    public bool BaseHasEmptySlot
    {
        get { return FilledSlots == 0; }
    }

    public override bool HasEmptySlot
    {
        get { return !FittedMaterialSlot.SlotIsFull; }
    }

    public MachineSlot FittedMaterialSlot;

    public override void FillSlot(ConveyorItem itemToFillSlot)
    {
        if (itemToFillSlot.ItemType == EItemTypes.FittedMaterial)
        {
            FillMaterialSlot(itemToFillSlot);
        }
        else if (itemToFillSlot.ItemType == EItemTypes.RawMaterialCardboard)
        {
            // One cardboard item fills every empty base slot; two empty slots raise FilledSlots by
            // 2.
            foreach (var slot in MachineSlots.Where(x => !x.SlotIsFull))
            {
                slot.FillSlot(itemToFillSlot);
                FilledSlots += 1;
            }
        }
    }

    public void FillMaterialSlot(ConveyorItem itemToFillSlot)
    {
        FittedMaterialSlot.FillSlot(itemToFillSlot);
        CalculateMachineWeight();
    }

    public void EmptyMaterialSlot()
    {
        FittedMaterialSlot.EmptySlot();
        CalculateMachineWeight();
    }

    public override void EmptySlots()
    {
        // Empties only the last filled slot: with FilledSlots at 2, slot 1 is emptied.
        FilledSlots -= 1;
        MachineSlots[FilledSlots].EmptySlot();
    }

    public override void OperateMachine()
    {
        if (!FittedMaterialSlot.SlotIsFull || FilledSlots == 0) return;

        // A lower belt item already at the MachineSlot position blocks output.
        if (FilledSlots == 0 || LowerBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == MachineSlot))
            return;

        // The broken check runs before emptying, because EmptySlot clears ContainedItem.
        SetupRefinedItem(ContainsBrokenMaterial());

        EmptySlots();
        EmptyMaterialSlot();
    }

    public override bool ContainsBrokenMaterial()
    {
        return FittedMaterialSlot.ContainedItemType == EItemTypes.RawMaterialBrokenMetal
               || (FittedMaterialSlot.ContainedItem != null && FittedMaterialSlot.ContainedItem.ItemIsBroken);
    }

    public override void DiscardMachineContents()
    {
        // Only the fitted material is discarded; the cardboard stays.
        FittedMaterialSlot.EmptySlot();
    }

    public override void CalculateMachineWeight()
    {
        MachineWeight = FittedMaterialSlot.SlotWeight;
    }
}
