/*
 * Builds the office map with two hotspots and two location screens, paired by their
 * EOfficeLocations value. It also adds a hidden conversation UI with a return button, and a fader
 * that starts fully transparent. Each visit button sits inside hidden peek content, so Host
 * refuses to click it until the preview is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The office map: two room hotspots whose previews hold a visit button, the rooms' screens, the
/// conversation UI with its return button, and the screen fader.
/// </summary>
public static class OfficeScreen
{
    public static void Build()
    {
        var root = Scene.Root("Office");

        var map = Scene.Add<OfficeMap>("OfficeMap", root);
        // Hotspots and locations are added in the same room order.
        map.HotSpots.Add(Spot(map, "Reception", EOfficeLocations.Reception, -200, 0));
        map.HotSpots.Add(Spot(map, "MeetingRoom", EOfficeLocations.MeetingRoom, 200, 0));
        map.Locations.Add(Location(root, "Reception", EOfficeLocations.Reception));
        map.Locations.Add(Location(root, "MeetingRoom", EOfficeLocations.MeetingRoom));

        map.ConversationUi = Scene.Hidden("ConversationUi", root);
        Scene.Button("ReturnToMap", map.ConversationUi, map.ReturnToMap);

        var fadeImage = Scene.Add<Image>("Fader", root);
        // Alpha 0, so the fader starts see-through.
        fadeImage.color = new Color(0, 0, 0, 0);
        var fader = fadeImage.gameObject.AddComponent<ScreenFader>();
        fader.FadeImage = fadeImage;
        fader.FadeTime = 0.5f;

        root.SetActive(true);
    }

    /// <summary>
    /// A hotspot under the map, clicked on itself, whose preview content holds its visit button.
    /// </summary>
    private static OfficeHotspot Spot(OfficeMap map, string room, EOfficeLocations location, float x, float y)
    {
        var hotSpot = Scene.Add<OfficeHotspot>(string.Format("{0}Spot", room), map.gameObject);
        hotSpot.transform.localPosition = new Vector3(x, y, 0);
        hotSpot.gameObject.AddComponent<Button>().onClick.AddListener(hotSpot.HotspotClicked);
        hotSpot.LocationId = location;
        hotSpot.Options.ExpandTime = 0.5f;
        hotSpot.Options.PreviewSize = new Vector2(240, 160);

        var peekPanel = Scene.Add<Image>(string.Format("{0}Peek", room), hotSpot.gameObject);
        // fillAmount 0 leaves the peek panel empty at the start.
        peekPanel.fillAmount = 0;
        hotSpot.PeekPanel = peekPanel.rectTransform;
        hotSpot.PeekPanelContent = Scene.Hidden(string.Format("{0}PeekContent", room), peekPanel.gameObject);
        // Under hidden content, so clicking it reports "is not shown" until the peek content is
        // active.
        Scene.Button(string.Format("Visit{0}", room), hotSpot.PeekPanelContent, hotSpot.VisitLocation);
        return hotSpot;
    }

    private static OfficeLocation Location(GameObject root, string room, EOfficeLocations location)
    {
        var officeLocation = Scene.Add<OfficeLocation>(string.Format("{0}Location", room), root);
        officeLocation.LocationId = location;
        // The room's screen starts hidden.
        officeLocation.LocationScreen = Scene.Hidden(string.Format("{0}Screen", room), officeLocation.gameObject);
        return officeLocation;
    }
}
