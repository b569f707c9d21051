/*
 * A map hotspot. It opens or closes a preview panel by animating its Image fill, and sends the
 * player to its location through the parent OfficeMap. Each toggle asks the map to close every
 * other hotspot. A stored coroutine reference ensures a new animation stops the running one, and
 * clicks are ignored while an animation plays. OnHotSpotPreview events are routed to
 * ToggleHotspot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OfficeHotspot : MonoBehaviour
{
	public OfficeMap MapController;
	public RectTransform PeekPanel;
	public GameObject PeekPanelContent;
	public EOfficeLocations LocationId;

	public OfficeHotspotOptions Options; 

	private Image _peekPanelImage;
	private IEnumerator _currentCoroutine;
	private bool _displayingPreview;
	private bool _isAnimating;

	void OnEnable()
	{
		Events.UI.OnHotSpotPreview += ToggleHotspot;
	}

	void OnDisable()
	{
		Events.UI.OnHotSpotPreview -= ToggleHotspot;
	}

	public void Awake()
	{
		// OfficeMap.Awake also assigns MapController, so the link is set whichever Awake runs
		// first.
		MapController = GetComponentInParent<OfficeMap>();
		_peekPanelImage = PeekPanel.GetComponent<Image>();
	}

	public IEnumerator OpenPanelPreview()
	{
		float i = 0;
		// With ExpandTime 0.25, i gains deltaTime*4 per frame, so the fill runs from 0 to 1 in
		// about a quarter second.
		float rate = 1 / Options.ExpandTime;

		_isAnimating = true;
		_peekPanelImage.fillClockwise = true;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			// The panel gets its full size before the fill grows, and its content appears only
			// once the fill completes.
			PeekPanel.sizeDelta = Options.PreviewSize;
			_peekPanelImage.fillAmount = Mathf.Lerp(0, 1, i);
			yield return new WaitForEndOfFrame();
		}
		_isAnimating = false;
		PeekPanelContent.gameObject.SetActive(true);
	}

	private IEnumerator ClosePanelPreview()
	{
		float i = 0;
		float rate = 1 / Options.ExpandTime;

		// Content is hidden before the fill shrinks, and the panel size is zeroed only after the
		// fill reaches 0.
		PeekPanelContent.gameObject.SetActive(false);
		_isAnimating = true;
		_peekPanelImage.fillClockwise = false;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			_peekPanelImage.fillAmount = Mathf.Lerp(1, 0, i);
			yield return new WaitForEndOfFrame();
		}
		_isAnimating = false;
		PeekPanel.sizeDelta = Vector2.zero;
	}

	public void HotspotClicked()
	{
		// Only clicks are blocked during an animation; the event and ToggleHotspot(bool) paths
		// interrupt it anyway.
		if (_isAnimating) return;
		ToggleHotspot();
	}

	public void VisitLocation()
	{
		MapController.VisitLocation(LocationId);
	}

	private void ToggleHotspot()
	{
		// The map forces every other hotspot closed, so at most one preview is open after a click.
		MapController.ToggleActiveHotSpot(this);
		_displayingPreview = !_displayingPreview;
		if (_currentCoroutine != null) StopCoroutine(_currentCoroutine);
		_currentCoroutine = _displayingPreview ? OpenPanelPreview() : ClosePanelPreview();

		StartCoroutine(_currentCoroutine);
	}

	/// <summary>
	/// Sets the state outright and always restarts an animation, even if it is already in that
	/// state; a running one is stopped first, so an open never finishes over a close.
	/// </summary>
	public void ToggleHotspot(bool toggleTo)
	{
		_displayingPreview = toggleTo;
		if (_currentCoroutine != null) StopCoroutine(_currentCoroutine);
		_currentCoroutine = _displayingPreview ? OpenPanelPreview() : ClosePanelPreview();

		StartCoroutine(_currentCoroutine);
	}
}

/// <summary>
/// ExpandTime is the fill duration in seconds; PreviewSize is the panel size used while open.
/// </summary>
[System.Serializable]
public class OfficeHotspotOptions
{
	public float ExpandTime;
	public Vector2 PreviewSize;
}
