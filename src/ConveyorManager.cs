/*
 * Connects the factory buttons to the upper and lower belts. Awake wires every listener. A belt
 * moves only after each active item on it passes that belt's ConveyorCanMove check, and
 * OnConveyorMove fires just before the move. The add buttons put cardboard on the upper belt or
 * metal on the lower belt, and three counters decide whether a metal piece comes out broken. Items
 * leaving the upper belt return through TransitionToLowerConveyor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ConveyorManager : MonoBehaviour
{
    public UnityEvent OnIncorrectAction;
    public UnityEvent OnConveyorMove;

    public UpperConveyorBelt UpperBelt;
    public LowerConveyorBelt LowerBelt;

    public Button UpperConveyorControl;
    public Button LowerConveyorControl;
    public Button BothConveyorControl;
    public Button AddMaterialUpper;
    public Button AddMaterialLower;

    public Text WeightText;
    public float LowerConveyorWeight;

    // The chance of broken metal spawning, lowered once the first broken metal has spawned
    private int _brokenMatPercentageChance = 100; 
    private int _currentMatsCounter;

    // The min amount of mats that can spawn before broken metal can
    private int _minMatsCounter = 2;

    private int _currentBrokenMatsCounter;
    // The max number of broken mats in a game
    private int _maxBrokenMats = 3;

    public void Awake()
    {
        _currentMatsCounter = 0;
        _currentBrokenMatsCounter = 0;

        InitConveyors();
    }

    // Called on game start - sets up listeners
    private void InitConveyors()
    {
        // The upper belt calls back through this reference when an item leaves it, so it is set
        // here before any button is wired.
        UpperBelt.ConveyorManager = this;

        UpperConveyorControl.onClick.AddListener(OperateUpperConveyor);
        LowerConveyorControl.onClick.AddListener(OperateLowerConveyor);
        BothConveyorControl.onClick.AddListener(OperateBothConveyors);

        AddMaterialLower.onClick.AddListener(AddMaterialToLower);
        AddMaterialUpper.onClick.AddListener(AddMaterialToUpper);
    }

    public void OperateUpperConveyor()
    {
        if (!CanMoveUpperBelt()) return;
        if (OnConveyorMove != null) OnConveyorMove.Invoke();
        UpperBelt.MoveConveyor();
    }

    public void OperateLowerConveyor()
    {
        if (!CanMoveLowerBelt()) return;
        if (OnConveyorMove != null) OnConveyorMove.Invoke();
        LowerBelt.MoveConveyor();
    }

    public void OperateBothConveyors()
    {
        // The lower belt is checked first. If it is blocked, its popup shows, the upper check is
        // skipped and neither belt moves.
        if (!CanMoveLowerBelt() || !CanMoveUpperBelt()) return;
        if (OnConveyorMove != null) OnConveyorMove.Invoke();
        UpperBelt.MoveConveyor();
        LowerBelt.MoveConveyor();
    }

    #region Initial Material Spawning

    public void AddMaterialToUpper()
    {
        if (UpperBelt.IsMoving) return;

        // FirstOrDefault gives null when position 1 is empty, and Unity's object test reads null
        // as false, so only an occupied position 1 blocks the add.
        if (UpperBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == 1))
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCardboard);
            return;
        }

        UpperBelt.AddItemToBelt(EItemTypes.RawMaterialCardboard);
    }

    public void AddMaterialToLower()
    {
        if (LowerBelt.IsMoving) return;

        if (LowerBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == 1))
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedMetal);
            return;
        }

        // The probability check runs on every call, before the counters are tested. The counter
        // must be above 2 when checked, so broken metal can first appear on the fourth piece, and
        // at most three times; after the first, the chance drops from 100 to 15.
        if (RandomNumberGenerator.RequestProbablityCheck(_brokenMatPercentageChance) && _currentMatsCounter > _minMatsCounter && _currentBrokenMatsCounter < _maxBrokenMats)
        {
            _currentBrokenMatsCounter++;
            if (_currentBrokenMatsCounter == 1)
            {
                _brokenMatPercentageChance = 15;
            }
            LowerBelt.AddItemToBelt(EItemTypes.RawMaterialBrokenMetal);
        }
        else
        {
            LowerBelt.AddItemToBelt(EItemTypes.RawMaterialMetal);
        }

        // Counts each piece actually added, broken or whole; refused adds return earlier and are
        // not counted.
        _currentMatsCounter++;
    }

    #endregion Initial Material Spawning

    public void TransitionToLowerConveyor(ConveyorItem theItem)
    {
        UpperBelt.RemoveActiveItem(theItem, false);
        // Lower position 6 receives items from the upper belt, and the item is moved under the
        // lower belt's container.
        theItem.ConveyorPosition = 6;
        theItem.transform.SetParent(LowerBelt.ItemContainer.transform);

        // Stations are indexed by belt position; a machine standing at lower position 6 takes the
        // item at once.
        var theSlot = LowerBelt.ConveyorStations[theItem.ConveyorPosition];

        if (theSlot.Machine != null)
        {
            theSlot.Machine.FillSlot(theItem);
            theItem.Belt.RemoveActiveItem(theItem, true);
        }
    }

    #region Conveyor Move Checks

    private bool CanMoveUpperBelt()
    {
        foreach (var item in UpperBelt.ActiveConveyorItems)
        {
            if (!UpperBelt.ConveyorCanMove(item))
            {
                return false;
            }
        }

        return true;
    }

    private bool CanMoveLowerBelt()
    {
        foreach (var item in LowerBelt.ActiveConveyorItems)
        {
            if (!LowerBelt.ConveyorCanMove(item))
            {
                // Only the first blocked item is reported, and its type picks the popup.
                DisplayErrorMessage(item.ItemType);
                return false;
            }
        }

        return true;
    }

    #endregion Conveyor Move Checks

    private void Update()
    {
        WeightText.text = string.Format("Total Weight: {0}", GetTotalLowerConveyorWeight());
    }

    // Get the total weight of the conveyor, including active items and active stations
    private float GetTotalLowerConveyorWeight()
    {
        var itemWeight = LowerBelt.ActiveConveyorItems.Sum(item => item.ItemWeight);

        // Stations without a machine fail Unity's object test and are skipped; items of 3 and 6
        // plus one machine of 9 give 18.
        var stationWeight = LowerBelt.ConveyorStations
            .Where(station => station.Machine)
            .Sum(station => station.Machine.MachineWeight);

        return itemWeight + stationWeight;
    }

    private void DisplayErrorMessage(EItemTypes itemType)
    {
        // Both metal types report the cutting machine, refined material the fitting machine and
        // fitted material the packaging machine; other types show nothing.
        switch (itemType)
        {
            case EItemTypes.RawMaterialMetal:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCuttingMachine);
                break;
            case EItemTypes.RawMaterialBrokenMetal:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCuttingMachine);
                break;
            case EItemTypes.RefinedMaterial:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedFittingMachine);
                break;
            case EItemTypes.FittedMaterial:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedPackagingMachine);
                break;
            default:
                return;
        }
    }
}
