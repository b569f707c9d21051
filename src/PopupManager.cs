/*
 * Handles each OnTogglePopup event by showing the first listed popup whose PopupType matches. It
 * only shows popups; it never hides them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupManager : MonoBehaviour
{
	public List<Popup> Popups;

	public void OnEnable()
	{
		Events.Popup.OnTogglePopup += TogglePopup;
	}

	public void OnDisable()
	{
		Events.Popup.OnTogglePopup -= TogglePopup;
	}

	private void TogglePopup(EPopupTypes type)
	{
		// First throws if no listed popup has this type. Score popups set their type only in
		// InitPopup, so they cannot match before it has run.
		var popup = Popups.First(candidate => candidate.PopupType == type);

		popup.ShowPopup();
	}
}
