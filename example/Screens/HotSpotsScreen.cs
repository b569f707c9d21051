using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hotspot map: three hotspots that fly in, wobble under the pointer and open preview bubbles,
/// the main info panel that pages through the clicked location, and a button that raises the
/// shared preview event.
/// </summary>
public static class HotSpotsScreen
{
    public static void Build()
    {
        var root = Scene.Root("HotSpots");

        var map = Scene.Add<HotSpotMap>("Map", root);
        map.HotSpotMapOptions.ExpandTime = 0.5f;
        map.HotSpotMapOptions.WindowSize = new Vector2(800, 600);

        Spot(map, "A", ELocationIds.LocationA, -300, 100, EExpandDirection.DownRight);
        Spot(map, "B", ELocationIds.LocationB, 0, -100, EExpandDirection.UpRight);
        Spot(map, "C", ELocationIds.LocationC, 300, 100, EExpandDirection.DownLeft);

        var mainInfo = Scene.Add<HotSpotMainInfo>("MainInfoPanel", root);
        map.MainInfoPanel = Scene.Rect(mainInfo.gameObject);
        var content = Scene.Hidden("MainInfoContent", mainInfo.gameObject);
        map.MainInfoPanelContent = content;
        mainInfo.HeaderTitle = Scene.Text("InfoTitle", content);
        mainInfo.BodyContent = Scene.Text("InfoBody", content);
        mainInfo.CurrentPageText = Scene.Text("PageNumber", content);
        mainInfo.Pages.Add(Scene.Add("Page1", content));
        mainInfo.Pages.Add(Scene.Hidden("Page2", content));
        mainInfo.Pages.Add(Scene.Hidden("Page3", content));
        Scene.Button("PreviousPage", content, mainInfo.PreviousPage);
        Scene.Button("NextPage", content, mainInfo.NextPage);
        Scene.Button("CloseInfo", content, map.CloseMainInfo);

        Scene.Button("PreviewAll", root, Events.UI.HotSpotPreview);

        root.SetActive(true);
    }

    /// <summary>
    /// A hotspot under the map, clicked and hovered on itself, with its icon, the preview bubble
    /// that the icon carries, the bubble's content for one location, and its own preview toggle.
    /// </summary>
    private static void Spot(HotSpotMap map, string letter, ELocationIds location, float x, float y, EExpandDirection direction)
    {
        var hotSpot = Scene.Add<HotSpot>(string.Format("HotSpot{0}", letter), map.gameObject);
        hotSpot.gameObject.AddComponent<Button>().onClick.AddListener(hotSpot.HotSpotClicked);
        hotSpot.HotSpotOptions.ExpansionDirection = direction;
        hotSpot.HotSpotOptions.PreviewSize = new Vector2(240, 160);
        hotSpot.HotSpotOptions.ExpandTime = 0.5f;

        var icon = Scene.Add(string.Format("Icon{0}", letter), hotSpot.gameObject, x, y);
        hotSpot.HotSpotIcon = Scene.Rect(icon);
        hotSpot.HotSpotAnimator = icon.AddComponent<Animator>();

        var peekPanel = Scene.Add<Image>(string.Format("PeekPanel{0}", letter), icon);
        peekPanel.fillAmount = 0;
        hotSpot.PeekInfoPanel = peekPanel.rectTransform;
        hotSpot.PeekPanelImage = peekPanel;

        var peekContent = Scene.Hidden(string.Format("PeekContent{0}", letter), peekPanel.gameObject);
        hotSpot.PanelPeekContent = Scene.Rect(peekContent);
        var spotContent = peekContent.AddComponent<HotSpotContent>();
        spotContent.LocationId = location;
        spotContent.Title = Scene.Text(string.Format("PreviewTitle{0}", letter), peekContent);
        spotContent.Body = Scene.Text(string.Format("PreviewBody{0}", letter), peekContent);

        Scene.Button(string.Format("Preview{0}", letter), hotSpot.gameObject, hotSpot.ToggleHotspotInfo);
    }
}
