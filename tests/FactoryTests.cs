/*
 * Drives the factory scene through click commands and direct calls on the conveyor manager, the
 * belts and the cutting machine, then checks belt positions, machine slots, weights, printed
 * notifications and the error popup's text. The constructor builds the scene and caches the
 * manager and both belts; xUnit makes a new instance for each test, so each test starts from its
 * own build. The helpers fix the metal length, gather printed output and read the error text, so
 * assertions can check exact values. Tests that need time to pass advance it with EngineLoop.Run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FactoryTests
{
    private readonly ConveyorManager _manager;
    private readonly LowerConveyorBelt _lower;
    private readonly UpperConveyorBelt _upper;

    public FactoryTests()
    {
        Host.Build("factory");
        _manager = Scene.Find<ConveyorManager>("ConveyorManager");
        _lower = _manager.LowerBelt;
        _upper = _manager.UpperBelt;
    }

    /// <summary>
    /// Writes the same length into every entry of the lower belt's length pool, so each metal added
    /// afterwards has a known size; after Lengths(9) the tests expect a weight of 9.
    /// </summary>
    private void Lengths(int length)
    {
        var pool = Scene.Find<MaterialAttributes>("LowerBelt").LengthPool;
        for (int i = 0; i < pool.Length; i++) pool[i] = length;
    }

    /// <summary>
    /// Each command can print several lines; SelectMany keeps all of them in command order, so a
    /// test can check that one expected line appeared anywhere in the run.
    /// </summary>
    private List<string> Run(params string[] commands)
    {
        return commands.SelectMany(Host.Run).ToList();
    }

    private string Error
    {
        get { return Scene.Find<Text>("ErrorText").text; }
    }

    [Fact]
    public void BlockedAddsAndMovesShowTheirErrorAndMoveNothing()
    {
        // The second add is expected to fail while the first metal still sits at the belt start,
        // leaving one item and the blocked-metal message; cardboard on the upper belt follows the
        // same rule.
        Run("click AddMetal", "click AddMetal");
        Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.BlockedMetal], Error);
        Assert.Single(_lower.ActiveConveyorItems);

        Run("click AddCardboard", "click AddCardboard");
        Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.BlockedCardboard], Error);
        Assert.Single(_upper.ActiveConveyorItems);

        // With the cutter already holding one piece, moving both belts is expected to be refused:
        // the error names the cutting machine, both belts keep their item at position 1, and the
        // error popup is shown.
        Run("click MoveLower", "click AddMetal", "click MoveBoth");
        Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.BlockedCuttingMachine], Error);
        Assert.Equal(1, _lower.ActiveConveyorItems.Single().ConveyorPosition);
        Assert.Equal(1, _upper.ActiveConveyorItems.Single().ConveyorPosition);
        Assert.Equal(1, _lower.ConveyorStations[2].Machine.FilledSlots);
        Assert.True(Scene.Find("IncorrectActionContent").activeSelf);
    }

    [Fact]
    public void CuttingWeighsAndPutsBackRefinedMaterialOfTheCutWeight()
    {
        Lengths(9);
        // The cast assumes station 2 of the lower belt holds the cutter; it throws if another
        // machine sits there.
        var cutter = (CuttingMachine)_lower.ConveyorStations[2].Machine;
        var notices = Scene.Find("CutterNotices").transform;
        Assert.Contains("WeightText: Total Weight: 9", Run("click AddMetal", "click MoveLower"));
        Assert.Contains("Notification(Clone): Weight: 9", Run("click Weigh"));

        // Repeated weighing is expected to reuse the one notification: a weigh after 0.5 s adds no
        // child, and after 1.2 s in total the same child is active again.
        cutter.WeighMaterial();
        EngineLoop.Run(0.5f);
        cutter.WeighMaterial();
        Assert.Equal(1, notices.childCount);
        EngineLoop.Run(0.7f);
        cutter.WeighMaterial();
        Assert.True(notices.GetChild(0).gameObject.activeSelf);

        // Cutting the 9-long metal at 9 leaves no waste, so the piece back on the belt at position
        // 2 still weighs 9.
        Assert.Contains("Notification(Clone): Perfect Cut!", Run("click Cut9"));
        Assert.Equal(9, _lower.ActiveConveyorItems.Single(item => item.ConveyorPosition == 2).ItemWeight);

        Run("click MoveLower", "click AddMetal", "click MoveLower");
        // A fresh 9-long metal cut at 6 wastes 9 − 6 = 3 and gives back a refined piece weighing
        // 6, with the cutter's own weight back at 0.
        Assert.Contains("Notification(Clone): Wasted: 3", Run("click Cut6"));
        var refined = _lower.ActiveConveyorItems.Single(item => item.ConveyorPosition == 2);
        Assert.Equal(EItemTypes.RefinedMaterial, refined.ItemType);
        Assert.Equal(6, refined.ItemWeight);
        Assert.Equal(0, cutter.MachineWeight);
    }

    [Fact]
    public void ACutLongerThanTheMetalDiscardsIt()
    {
        // A 3-long metal cut at 6 cannot yield the piece, so it is expected to vanish: no items on
        // the belt, a free cutter slot and a total weight of 0.
        Lengths(3);
        Run("click AddMetal", "click MoveLower", "click Cut6");
        Assert.Empty(_lower.ActiveConveyorItems);
        Assert.True(_lower.ConveyorStations[2].Machine.HasEmptySlot);
        Assert.Equal("Total Weight: 0", _manager.WeightText.text);
    }

    /// <summary>
    /// Takes a metal already on the lower belt through the cut at 6, the fit, and packing with
    /// cardboard brought along the upper belt, checks the packaged item, then moves it once more;
    /// callers set lengths to 6 first, so the cut wastes nothing.
    /// </summary>
    private void MakeProduct()
    {
        Run("click MoveLower", "click Cut6", "click MoveLower", "click MoveLower", "click Fit", "click MoveLower",
            "click MoveLower", "click AddCardboard", "click MoveUpper", "click MoveUpper", "click Pack");
        Assert.Equal(EItemTypes.PackagedMaterial, _lower.ActiveConveyorItems.Single().ItemType);
        Run("click MoveLower");
    }

    [Fact]
    public void AProductRunsToTheSkipAndABrokenOneIsReported()
    {
        // With 6-long metal each product weighs 6, so the skip score reads 6 after one product and
        // 12 after two, and the listener counts two additions.
        Lengths(6);
        var data = Scene.Find<ISeeYouModule3.DataManager>("ApplicationMaster");
        var added = 0;
        Scene.Find<ItemSkip>("Skip").OnItemAddedToSkip.AddListener(() => added++);
        Run("click AddMetal");
        MakeProduct();
        Assert.Equal("Score: 6", Scene.Find<Text>("SkipScore").text);
        Assert.Equal(6, data.CompletedProductWeight);
        Assert.False(Scene.Find("BrokenProduct").activeSelf);

        // A broken metal is put on the belt directly and one second is run before the same steps;
        // the finished product is then expected to be reported as broken.
        _lower.AddItemToBelt(EItemTypes.RawMaterialBrokenMetal);
        EngineLoop.Run(1);
        MakeProduct();
        Assert.Equal("Score: 12", Scene.Find<Text>("SkipScore").text);
        Assert.True(Scene.Find("BrokenProduct").activeSelf);
        Assert.Equal(2, added);
    }

    [Fact]
    public void TheFourthMetalIsTheFirstBrokenOneAndNoMoreThanThreeBreak()
    {
        // Adds 150 metals one at a time, removing each after 0.55 s so the next lands on an empty
        // belt, and records their types; the fourth, index 3, must be the first broken one, and
        // exactly three of the 150 may be broken.
        var types = new List<EItemTypes>();
        for (int i = 0; i < 150; i++)
        {
            _manager.AddMaterialToLower();
            EngineLoop.Run(0.55f);
            var item = _lower.ActiveConveyorItems.Single();
            types.Add(item.ItemType);
            _lower.RemoveActiveItem(item, true);
        }
        Assert.Equal(3, types.IndexOf(EItemTypes.RawMaterialBrokenMetal));
        Assert.Equal(3, types.Count(type => type == EItemTypes.RawMaterialBrokenMetal));
    }

    [Fact]
    public void TheUpperBeltStopsWhileThePackagerHasCardboard()
    {
        // Two moves carry cardboard into the packager at lower station 6 and clear the upper belt;
        // a second cardboard is then held at position 2 with the too-much-cardboard error.
        Run("click AddCardboard", "click MoveUpper", "click MoveUpper");
        Assert.Equal(1, _lower.ConveyorStations[6].Machine.FilledSlots);
        Assert.Empty(_upper.ActiveConveyorItems);

        Run("click AddCardboard", "click MoveUpper", "click MoveUpper");
        Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.TooMuchCardboard], Error);
        Assert.Equal(2, _upper.ActiveConveyorItems.Single().ConveyorPosition);
    }
}
