/*
 * Handles the cardboard belt, which feeds the packaging machine on the lower belt. CheckForRemoval
 * animates a leaving item to that machine's slot, then hands it to ConveyorManager. Moving is
 * refused with a popup when the machine already holds cardboard and an item waits at position 2.
 * ConveyorCanMove always returns true, so the manager never blocks this belt.
 */
using System.Linq;
using UnityEngine;

public class UpperConveyorBelt : ConveyorBelt
{
    public ConveyorManager ConveyorManager;
    public RectTransform LowerConveyorPackagingSlot;

    public ConveyorItem ActiveItem;

    private PackagingMachine _packagingMachine;
    private ConveyorSlot _packagingSlot;
    private int _lastSlotId;

    public override void Awake()
    {
        base.Awake();
        // Both components are read from the same packaging slot object.
        _packagingMachine = LowerConveyorPackagingSlot.GetComponent<PackagingMachine>();
        _packagingSlot = LowerConveyorPackagingSlot.GetComponent<ConveyorSlot>();

        // Position 2 is the one checked against a full packaging machine.
        _lastSlotId = 2;
    }

    public override ConveyorItem AddItemToBelt(EItemTypes itemType)
    {
        var itemToAdd = base.AddItemToBelt(itemType);
        if (itemToAdd != null) MoveConveyorForItem(itemToAdd);
        return null;
    }

    public override void MoveConveyor()
    {
        if (!_packagingMachine.BaseHasEmptySlot &&
            ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == _lastSlotId))
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.TooMuchCardboard);
            return;
        }

        base.MoveConveyor();
    }

    public override bool ConveyorCanMove(ConveyorItem itemToCheck)
    {
        return true;
    }

    public override ConveyorItem CheckForRemoval()
    {
        // The lambda captures leavingItem, not the field, so a later reassignment of ActiveItem
        // cannot redirect this handover.
        ActiveItem = base.CheckForRemoval();

        if (ActiveItem)
        {
            Debug.LogError("BASE SAYS YES");
            var leavingItem = ActiveItem;
            StartCoroutine(MoveItem(leavingItem, LowerConveyorPackagingSlot, () => TransitionToLowerConveyor(leavingItem)));
        }
        else
        {
            Debug.LogError("BASE SAYS NO");
        }
        
        return null;
    }

    /// <summary>
    /// Hands the item that has finished its animation to the lower belt.
    /// </summary>
    public void TransitionToLowerConveyor(ConveyorItem leavingItem)
    {
        ConveyorManager.TransitionToLowerConveyor(leavingItem);
    }
}
