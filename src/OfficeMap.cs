/*
 * Coordinates the office map. It links each hotspot to itself and keeps only one hotspot preview
 * open. It also swaps the shown location screen during a screen fade and hides it again on return
 * to the map.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class OfficeMap : MonoBehaviour
{
	public UnityEvent OnReturnToMap;
	public List<OfficeHotspot> HotSpots;
	public List<OfficeLocation> Locations;
	public GameObject ConversationUi;

	private OfficeLocation _lastVisitedLocation;
	public OfficeLocation _currentLocation;

	public void Awake()
	{
		foreach (var hotSpot in HotSpots)
		{
			hotSpot.MapController = this;
		}
	}

	public void VisitLocation(EOfficeLocations selectedId)
	{
		if (_currentLocation != null)
		{
			// The previous screen is remembered so ToggleActiveLocationScreen can turn it off.
			// Revisiting the same place disables it and then enables it again.
			_lastVisitedLocation = _currentLocation;
		}

		// First throws if no location in Locations has this id.
		_currentLocation = Locations.First(location => location.LocationId == selectedId);

		// The screen swap is passed to FadeScreen as a callback rather than run immediately.
		Events.UI.FadeScreen(EFadeTypes.OutThenIn, ToggleActiveLocationScreen);
	}

	public void ToggleActiveLocationScreen()
	{
		if (_lastVisitedLocation != null)
		{
			_lastVisitedLocation.DisableScreen();
		}

		_currentLocation.EnableScreen();
		ConversationUi.SetActive(true);
	}

	public void ReturnToMap()
	{
		if (_currentLocation != null)
		{
			_currentLocation.DisableScreen();
		}

		ConversationUi.SetActive(false);

		// The event is invoked only when it is assigned.
		if( OnReturnToMap != null)
			OnReturnToMap.Invoke();
	}

	public void ToggleActiveHotSpot(OfficeHotspot officeHotspot)
	{
		// Every hotspot except the clicked one is sent ToggleHotspot(false), which restarts its
		// close animation even if it is already closed.
		foreach (var spot in HotSpots.Where(spot => spot != officeHotspot))
		{
			spot.ToggleHotspot(false);
		}
	}
}
