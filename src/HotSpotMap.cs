using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public enum EWaveFunction
{
    Sinerp,
    Cosinerp,
    Exponetial,
    Smoothstep,
    Smootherstep
}

/// <summary>
/// Owns the shared main info panel and every registered hotspot; handles the fly-in, closing
/// previews and panel resizing.
/// </summary>
public class HotSpotMap : MonoBehaviour
{
    //List of all hs (hotspots) on the map. Will be used to perform operations on all spots, such as closing or fly-in effects.
    public List<HotSpot> MapHotSpots;
    
    //These will control the main info window
    public RectTransform MainInfoPanel;
    public GameObject MainInfoPanelContent;

    //Check if panel is open or not.
    public bool MainPanelOpen;

    [SerializeField]
    public HotSpotMapOptions HotSpotMapOptions;

    private Vector2 _closedMainPanelSize;
    private Vector2 _openMainPanelSize;

    void Awake()
    {
        MapHotSpots = new List<HotSpot>();
        // The editor size is the closed size; the open size is only known after an open animation
        // finishes.
        _closedMainPanelSize = MainInfoPanel.sizeDelta;
    }

    private void Start()
    {
        // Hotspots register in their own Start, which may run after this one, so InitHotSpots
        // waits a frame before it reads the list.
        StartCoroutine(InitHotSpots());
    }

    //Each time a hotspot is created, it will register itself with the parent map module
    public void RegisterHotSpot(HotSpot spotToRegister)
    {
        MapHotSpots.Add(spotToRegister);
    }

    //Toggles the map hotspot main info panel
    public void ToggleMainInfo(HotSpot hotSpot)
    {
        // Flipped before the animation starts, so hotspots block input at once.
        MainPanelOpen = !MainPanelOpen;

        IEnumerator hotSpotPanelCoroutine;
        if (MainPanelOpen)
        {
            hotSpotPanelCoroutine = OpenMainInfoPanel();
        }
        else
        {
            hotSpotPanelCoroutine = CloseMainInfoPanel();
        }

        //Starts the coroutine and plays the effect
        StartCoroutine(hotSpotPanelCoroutine);
    }

    //Close any active hotspots, and sets the currently selected hotspot as the last child object in the hierarchy
    //so when the main info popup panel appears, it doesn't get hidden behind other hotspot icons.
    public void ToggleActiveHotSpot(HotSpot hotSpot)
    {
        //For each of the child hotspots, get the ones that aren't the current hotspot, so we don't accidently close the one we want open.
        //This will close any previews that are open so the screen doesn't get too cluttered.
        foreach (var mapHotSpot in MapHotSpots.Where(x => x != hotSpot))
        {
            mapHotSpot.ToggleHotspotInfo(false);
        }

        //changes the hierarchy for the hotspot we want open
        hotSpot.transform.SetAsLastSibling();
    }

    //Public method to bind directly to a UI animator button.
    public void CloseMainInfo()
    {
        MainPanelOpen = false;
        StartCoroutine(CloseMainInfoPanel());
    }

    //Coroutines to perform an expanding effect for the main info panel
    public IEnumerator OpenMainInfoPanel()
    {
        float i = 0f;
        float rate = 1f / HotSpotMapOptions.ExpandTime;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;

            //this method is currently used for adding an ease into smooth effect when lerping the Vector2 values
            float stepRate = HotSpotMapOptions.SetTimeStep(i, 1.0f);
            MainInfoPanel.sizeDelta = Vector2.Lerp(_closedMainPanelSize, HotSpotMapOptions.WindowSize, stepRate);
            yield return new WaitForEndOfFrame();
        }
        // The close animation starts from this saved size; closing before any open has finished
        // starts from zero.
        _openMainPanelSize = MainInfoPanel.sizeDelta;
        MainInfoPanelContent.SetActive(true);
    }

    //Coroutines to perform an contracting effect for the main info panel
    //Closing the main info panel back to its original size and position
    public IEnumerator CloseMainInfoPanel()
    {
        float i = 0f;
        float rate = 1f / HotSpotMapOptions.ExpandTime;
        // Content is hidden first so it is not squashed during the shrink.
        MainInfoPanelContent.SetActive(false);
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            float stepRate = HotSpotMapOptions.SetTimeStep(i, 1.0f);
            MainInfoPanel.sizeDelta = Vector2.Lerp(_openMainPanelSize, _closedMainPanelSize, stepRate);
            yield return new WaitForEndOfFrame();
        }

    }

    //Init of all hotspots.
    private IEnumerator InitHotSpots()
    {
        yield return null;

        //Move all hotspots off screen to begin
        foreach (var mapHotSpot in MapHotSpots)
        {
            // Every icon is pushed up 1080 units, so each one drops back to its saved
            // PositionOnMap.
            mapHotSpot.HotSpotIcon.anchoredPosition += new Vector2(0f, 1080f);
        }

        //play animation and then set the icon to the position that its defined as
        foreach (var mapHotSpot in MapHotSpots)
        {
            // Fly-ins are started 0.1 s apart, giving a cascade.
            StartCoroutine(FlyIn(mapHotSpot.HotSpotAnimator, mapHotSpot.HotSpotIcon, mapHotSpot.PositionOnMap));
            yield return new WaitForSeconds(0.1f);
        }
    }

    //Move a hotspot icon from its start position to its position on the map
    public IEnumerator FlyIn(Animator spotAnimator, RectTransform spotRect, Vector2 mapPos)
    {
        float i = 0f;
        float rate = 1f / HotSpotMapOptions.ExpandTime;

        var startPos = spotRect.anchoredPosition;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;

            spotRect.anchoredPosition = Vector2.Lerp(startPos, mapPos, i);
            yield return new WaitForEndOfFrame();
        }
        // The wobble plays only once the icon has landed.
        spotAnimator.SetTrigger("Wobble");
    }
}
