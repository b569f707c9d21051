/*
 * Cuts the loaded metal at a chosen length and reports the result in a pooled rising notification,
 * with an event for poor cuts. It then discards the contents or runs the machine. WeighMaterial
 * shows the loaded weight, and Update re-enables weighing after one second, so presses in between
 * do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class CuttingMachine : ConveyorMachine
{
    public UnityEvent OnWastedMaterial;
    public UnityEvent OnInefficientCut;

    public GameObject CuttingOptions;
    public GameObject WasteNotificationPrefab;
    public RectTransform NotificationContainer;

    private bool _canWeighMaterial;

    private bool _showingOptions;

    // Used with the canWeighMaterial bool to ensure scales can't be spammed
    private float _delayTime = 1;
    private float _delayTimer;
    private bool _startDelayTimer;

    private void Awake()
    {
        _canWeighMaterial = true;
    }

    public void CutMaterial(int length)
    {
        // An empty machine ignores the cut.
        if (MachineWeight == 0) return;

        // Waste is the remainder: weight 9 cut at 6 wastes 3.
        int waste = MachineWeight % length;
        float threeStep = MachineWeight / 3f;
        float sixStep = MachineWeight / 6f;
        float nineStep = MachineWeight / 9f;

        var divisorOfPieceSize = new Dictionary<float, int>
        {
            {threeStep, 3},
            {sixStep, 6},
            {nineStep, 9}
        };

        float[] divisorValues = {threeStep, sixStep, nineStep};

        // A weight that is a multiple of 3, like every pooled length, always leaves at least the
        // three-way piece whole.
        var wholePieceSizes = divisorValues
            .Where(weight => weight%1f == 0)
            .Select(weight => (int)weight)
            .ToList();

        // The smallest whole piece marks the largest fitting divisor, the perfect cut: weight 6
        // gives pieces 2 and 1, so 6; weight 12 gives 4 and 2, so 6.
        int smallestPieceSize = wholePieceSizes.Min();

        int cuttingMachineGoodCutLength = divisorOfPieceSize[smallestPieceSize];

        MachineWaste = waste;

        // A perfect cut leaves no waste. Weight 9 cut at 3 also divides evenly, so it counts as
        // inefficient.
        if (cuttingMachineGoodCutLength == length)
        {
            var notificationText = "Perfect Cut!";

            InitNewNotification(notificationText);
        }
        else if (waste != 0)
        {
            var notificationText = string.Format("Wasted: {0}", waste);

            InitNewNotification(notificationText);

            if (OnWastedMaterial != null)
                OnWastedMaterial.Invoke();
        }
        else
        {
            Debug.LogError("No waste but not the perfect cut");
            if (OnInefficientCut != null)
                OnInefficientCut.Invoke();
        }

        // A length beyond the weight, such as 6 on weight 3, discards the contents.
        if (length > MachineWeight)
            DiscardMachineContents();
        else
            OperateMachine();
    }

    #region Weighing

    public void WeighMaterial()
    {
        if (!_canWeighMaterial) return;

        _startDelayTimer = true;
        _canWeighMaterial = false;

        var notificationText = string.Format("Weight: {0}", MachineWeight);

        InitNewNotification(notificationText);
    }

    #endregion Weighing

    private void InitNewNotification(string notificationText)
    {
        var newNotification = TrashMan.spawn(WasteNotificationPrefab, Vector3.zero, Quaternion.identity);
        var theRisingComp = newNotification.GetComponent<RisingNotification>();

        // Set the notification position at the bottom of the machine and init
        newNotification.transform.SetParent(NotificationContainer, false);
        newNotification.transform.localScale = Vector3.one;

        theRisingComp.InitNotification(notificationText);
    }

    private void Update()
    {
        // This timer ensure the scales can't be spammed
        if (_startDelayTimer)
        {
            _delayTimer += Time.deltaTime;
            if (_delayTimer >= _delayTime)
            {
                // The timer restarts from zero, so each weighing waits the full delay.
                _delayTimer = 0;
                _startDelayTimer = false;
                _canWeighMaterial = true;
            }
        }
    }
}
