using UnityEngine;

/// <summary>
/// A popup that PopupManager finds by type and shows or hides.
/// </summary>
public interface IPopup
{
	GameObject PopupObject { get; set; }

	EPopupTypes PopupType { get; set; }

	void ShowPopup();

	void HidePopup();
}
