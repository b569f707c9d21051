using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Map marker that wobbles on hover, opens a preview bubble through the shared preview event, and
/// opens the main panel on click.
/// </summary>
public class HotSpot : MonoBehaviour, IPointerEnterHandler
{
    public HotSpotMap HotSpotMapController;
    public Animator HotSpotAnimator;

    //Hot spot icon 
    public RectTransform HotSpotIcon;

    //On hover preview content
    public RectTransform PanelPeekContent;
    public RectTransform PeekInfoPanel;

    //The content for the full info panel
    public RectTransform MainInfoPanel;
    public RectTransform MainInfoFadePanel;

    //Image for the preview panel
    public Image PeekPanelImage;

    //Set the hotspot position. Will be used to determine the start and end of animation.
    public Vector2 PositionOnMap;

    [SerializeField]
    public HotSpotOptions HotSpotOptions;

    //Private vars
    private bool _displayingPreview;
    private bool _isAnimating;

    private IEnumerator _currentCoroutine;

    void OnEnable()
    {
        // Every enabled hotspot listens to the same event, so one preview event toggles all of
        // them.
        Events.UI.OnHotSpotPreview += ToggleHotspotInfo;
    }

    void OnDisable()
    {
        Events.UI.OnHotSpotPreview -= ToggleHotspotInfo;
    }

    //INIT
    void Awake()
    {
        HotSpotMapController = GetComponentInParent<HotSpotMap>();
        // The icon's editor position is saved before the map shifts it off screen, so the fly-in
        // has a target.
        PositionOnMap = HotSpotIcon.anchoredPosition;

        InitPeekContent();
        SetExpandDirection();
    }

    void Start()
    {
        if (HotSpotMapController != null)
        {
            // Registration waits until Start, after the map's Awake has created its list.
            HotSpotMapController.RegisterHotSpot(this);
        }
        else
        {
            Debug.LogError(string.Format("Parent of object {0} has no HotSpotMap component.", gameObject.name));
        }
    }

    void InitPeekContent()
    {
        PanelPeekContent.sizeDelta = HotSpotOptions.PreviewSize;
    }

    //Set the Pivot of the preview Info Panel based on its expansion direction
    void SetExpandDirection()
    {
        switch (HotSpotOptions.ExpansionDirection)
        {
            case EExpandDirection.UpLeft:
                // The pivot sits at the corner opposite the direction of growth, e.g. UpLeft uses
                // (1, 0), so the bottom-right corner stays fixed.
                PeekInfoPanel.pivot = new Vector2(1, 0);
                break;
            case EExpandDirection.UpRight:
                PeekInfoPanel.pivot = new Vector2(0, 0);
                break;
            case EExpandDirection.DownLeft:
                PeekInfoPanel.pivot = new Vector2(1, 1);
                break;
            case EExpandDirection.DownRight:
                PeekInfoPanel.pivot = new Vector2(0, 1);
                break;
        }
    }

    //Coroutines to perform an expanding effect for the preview panel
    public IEnumerator OpenPanelPreview()
    {
        float i = 0f;
        float rate = 1f / HotSpotOptions.ExpandTime;
        // While this flag is set, toggle requests are ignored, so open and close never run at the
        // same time.
        _isAnimating = true;

        //Since the image is circular, fill the image clockwise for a unique effect
        PeekPanelImage.fillClockwise = true;


        //Linear interpolation of the image fill amount over time, while also setting the panel size
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            PeekInfoPanel.sizeDelta = HotSpotOptions.PreviewSize;

            PeekPanelImage.fillAmount = Mathf.Lerp(0.0f, 1.0f, i);
            yield return new WaitForEndOfFrame();
        }
        _isAnimating = false;
        // Text appears only once the fill has finished, so it never shows over a half-drawn
        // bubble.
        PanelPeekContent.gameObject.SetActive(true);
    }

    IEnumerator ClosePanelPreview()
    {
        float i = 0f;
        float rate = 1f / HotSpotOptions.ExpandTime;

        // Text is hidden first, so it never shows over a shrinking bubble.
        PanelPeekContent.gameObject.SetActive(false);

        _isAnimating = true;

        //Since the image is circular, unfill the image counterclockwise
        PeekPanelImage.fillClockwise = false;

        //Linear interpolation of the image fill amount over time
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;

            PeekPanelImage.fillAmount = Mathf.Lerp(1.0f, 0.0f, i);
            yield return new WaitForEndOfFrame();
        }
        _isAnimating = false;
        _displayingPreview = false;
        // Resetting the size to zero keeps the closed bubble from catching pointer events or
        // taking space.
        PeekInfoPanel.sizeDelta = Vector2.zero;
    }



    //IPointerEnter for mouse hover funcitons
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover and click are ignored while the main panel is open, so the map behind it stays
        // still.
        if (HotSpotMapController.MainPanelOpen)
        {
            return;
        }

        HotSpotAnimator.SetTrigger("Wobble");
    }

    public void HotSpotClicked()
    {
        if (HotSpotMapController.MainPanelOpen)
        {
            return;
        }

        HotSpotMapController.ToggleMainInfo(this);
        Events.Location.LocationViewed(GetComponentInChildren<HotSpotContent>(true).LocationId);

        if (_currentCoroutine != null)
        {
            StopCoroutine(_currentCoroutine);
        }

        // The preview closes when the main panel opens; any running preview coroutine is stopped
        // first.
        _currentCoroutine = ClosePanelPreview();
        StartCoroutine(_currentCoroutine);
    }

    //Toggles the preview panel of this hotspot
    public void ToggleHotspotInfo()
    {
        if (_isAnimating)
        {
            return;
        }

        //Closes all active hotspots and toggles this hotspot to the top of the stack
        HotSpotMapController.ToggleActiveHotSpot(this);

        //Toggle value
        _displayingPreview = !_displayingPreview;

        IEnumerator hotSpotCoroutine;
        if (_displayingPreview)
        {
            hotSpotCoroutine = OpenPanelPreview();
        }
        else
        {
            hotSpotCoroutine = ClosePanelPreview();
        }
        //Starts the coroutine and plays the effect
        _currentCoroutine = hotSpotCoroutine;
        StartCoroutine(hotSpotCoroutine);
    }

    /// <summary>
    /// Sets a given state instead of flipping it; used by the map to close the others, and does
    /// nothing mid-animation.
    /// </summary>
    public void ToggleHotspotInfo(bool toggleValue)
    {
        if (_isAnimating)
        {
            return;
        }

        //Toggle value
        _displayingPreview = toggleValue;

        IEnumerator hotSpotCoroutine;
        if (_displayingPreview)
        {
            hotSpotCoroutine = OpenPanelPreview();
        }
        else
        {
            hotSpotCoroutine = ClosePanelPreview();
        }
        //Starts the coroutine and plays the effect
        _currentCoroutine = hotSpotCoroutine;
        StartCoroutine(hotSpotCoroutine);
    }
}
