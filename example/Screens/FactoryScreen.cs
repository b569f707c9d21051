/*
 * Builds the factory screen and wires every field before the root is activated. The lower belt has
 * nine stations, and the cutting, fitting and packaging machines sit on stations 2, 4 and 6. The
 * upper belt has four stations. The item prefabs and the notification prefab sit under the
 * inactive Prefabs holder: Scene.Find still reaches them, but they are never listed as buttons or
 * reported as shown. The order of steps matters, since Find("LowerStation6") and Machine need the
 * lower stations to exist already.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The factory line of module 3: two belts, the cutting, fitting and packaging machines, the skip and
/// the incorrect-action popup.
/// </summary>
public static class FactoryScreen
{
    public static void Build()
    {
        var root = Scene.Root("Factory");
        var prefabs = Scene.Holder("Prefabs");

        Scene.Add<ISeeYouModule3.DataManager>("ApplicationMaster", root);

        var popup = Scene.Add<IncorrectActionPopup>("IncorrectActionPopup", root);
        var popupContent = Scene.Hidden("IncorrectActionContent", popup.gameObject);
        popup.ErrorText = Scene.Text("ErrorText", popupContent);
        Scene.Button("CloseError", popupContent, popup.HidePopup);

        var lower = Scene.Add<LowerConveyorBelt>("LowerBelt", root);
        lower.gameObject.AddComponent<MaterialAttributes>();
        // Five item prefabs, one per type, each named after its enum value.
        Belt(lower, "Lower", 0, 8, Items(prefabs, EItemTypes.RawMaterialMetal, EItemTypes.RawMaterialBrokenMetal,
            EItemTypes.RefinedMaterial, EItemTypes.FittedMaterial, EItemTypes.PackagedMaterial));

        var upper = Scene.Add<UpperConveyorBelt>("UpperBelt", root);
        upper.transform.localPosition = new Vector3(300, 200, 0);
        Belt(upper, "Upper", 0, 3, Items(prefabs, EItemTypes.RawMaterialCardboard));
        // Station six of the lower belt, where the packager sits; the lookup works only because
        // the lower belt was built above.
        upper.LowerConveyorPackagingSlot = Scene.Rect(Scene.Find("LowerStation6"));

        var cutter = Machine<CuttingMachine>(lower, 2, "Cutter", EItemTypes.RefinedMaterial);
        // The notification is a Text under the inactive Prefabs holder, so it never wakes itself;
        // the cutter only receives it as a prefab, rising to (0, 60) over one second.
        var notification = Scene.Text("Notification", prefabs).gameObject.AddComponent<RisingNotification>();
        notification.TransitionTime = 1;
        notification.EndPosition = new Vector2(0, 60);
        cutter.WasteNotificationPrefab = notification.gameObject;
        // The notices container is a child of the cutter's own station object.
        cutter.NotificationContainer = Scene.Rect(Scene.Add("CutterNotices", cutter.gameObject));
        Scene.Button("Weigh", cutter.gameObject, cutter.WeighMaterial);
        // Each cut button passes a fixed amount: 3, 6 or 9.
        Scene.Button("Cut3", cutter.gameObject, () => cutter.CutMaterial(3));
        Scene.Button("Cut6", cutter.gameObject, () => cutter.CutMaterial(6));
        Scene.Button("Cut9", cutter.gameObject, () => cutter.CutMaterial(9));

        var fitter = Machine<ConveyorMachine>(lower, 4, "Fitter", EItemTypes.FittedMaterial);
        Scene.Button("Fit", fitter.gameObject, fitter.OperateMachine);

        var packager = Machine<PackagingMachine>(lower, 6, "PackagerBox", EItemTypes.PackagedMaterial);
        // The packager has two slots: PackagerBoxSlot from Machine and this separate
        // PackagerFittedSlot, each with a hidden Full child.
        packager.FittedMaterialSlot = Slot("PackagerFitted", packager.gameObject);
        Scene.Button("Pack", packager.gameObject, packager.OperateMachine);

        var skip = Scene.Add<ItemSkip>("Skip", root);
        skip.SkipWeight = Scene.Text("SkipScore", skip.gameObject);
        var brokenProduct = Scene.Hidden("BrokenProduct", skip.gameObject);
        // The skip's event shows BrokenProduct; nothing here hides it again.
        skip.OnBrokenItemFound.AddListener(() => brokenProduct.SetActive(true));
        lower.PackagedItemSkip = skip;

        var manager = Scene.Add<ConveyorManager>("ConveyorManager", root);
        manager.UpperBelt = upper;
        manager.LowerBelt = lower;
        // The five manager buttons are made with no listener and handed to the manager unbound.
        manager.UpperConveyorControl = Scene.Button("MoveUpper", manager.gameObject, null);
        manager.LowerConveyorControl = Scene.Button("MoveLower", manager.gameObject, null);
        manager.BothConveyorControl = Scene.Button("MoveBoth", manager.gameObject, null);
        manager.AddMaterialUpper = Scene.Button("AddCardboard", manager.gameObject, null);
        manager.AddMaterialLower = Scene.Button("AddMetal", manager.gameObject, null);
        manager.WeightText = Scene.Text("WeightText", manager.gameObject);

        // Activated last, so the components wake with every field already set.
        root.SetActive(true);
    }

    /// <summary>
    /// Stations 0 to count, a hundred apart, with the items' container over them.
    /// </summary>
    private static void Belt(ConveyorBelt belt, string prefix, float x, int count, List<GameObject> itemPrefabs)
    {
        belt.Options.TransitionTime = 0.5f;
        belt.ConveyorStationCount = count;
        belt.ItemPrefabs = itemPrefabs;
        // count + 1 stations, a hundred apart: for count 8, LowerStation0 sits at x 0 and
        // LowerStation8 at x 800.
        belt.ConveyorStations = Enumerable.Range(0, count + 1)
            .Select(i => Scene.Add(string.Format("{0}Station{1}", prefix, i), belt.gameObject, x + i * 100, 0).AddComponent<ConveyorSlot>())
            .ToList();
        // The items container is added after the stations, so it is the belt's last child.
        belt.ItemContainer = Scene.Rect(Scene.Add(string.Format("{0}Items", prefix), belt.gameObject));
    }

    private static List<GameObject> Items(GameObject prefabs, params EItemTypes[] types)
    {
        return types.Select(type =>
        {
            var item = Scene.Add<ConveyorItem>(type.ToString(), prefabs);
            item.ItemType = type;
            return item.gameObject;
        }).ToList();
    }

    /// <summary>
    /// A machine on a lower station, with one slot and the object shown while the slot is full.
    /// </summary>
    private static T Machine<T>(LowerConveyorBelt lower, int station, string slotName, EItemTypes produced) where T : ConveyorMachine
    {
        var stationObject = lower.ConveyorStations[station];
        // The machine goes on the station object itself. The station must already exist, so the
        // index has to be within 0 to the belt's count, and the machine's buttons and slot end up
        // under that station.
        var machine = stationObject.gameObject.AddComponent<T>();
        stationObject.Machine = machine;
        machine.LowerBelt = lower;
        machine.MachineSlot = station;
        machine.ItemProduced = produced;
        machine.MachineSlots.Add(Slot(slotName, machine.gameObject));
        return machine;
    }

    private static MachineSlot Slot(string name, GameObject machine)
    {
        var slot = Scene.Add<MachineSlot>(string.Format("{0}Slot", name), machine);
        // Each slot is named NAMESlot, and its hidden NAMEFull child is what shows while the slot
        // is full.
        slot.FullSlot = Scene.Hidden(string.Format("{0}Full", name), slot.gameObject);
        return slot;
    }
}
