/*
 * Shows the incorrect-action popup whenever OnErrorPopup fires while enabled. It first sets
 * ErrorText to the message stored for that factory error type.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncorrectActionPopup : Popup
{
	public Text ErrorText;

	public void Awake()
	{
		PopupType = EPopupTypes.IncorrectAction;
		PopupObject = transform.GetChild(0).gameObject;
	}

	public void OnEnable()
	{
		Events.Popup.OnErrorPopup += TogglePopup;
	}

	public void OnDisable()
	{
		Events.Popup.OnErrorPopup -= TogglePopup;
	}

	public void TogglePopup(EFactoryErrorTypes type)
	{
		ErrorText.text = Strings.ErrorPopup.FactoryErrorStrings[type];

		// Showing only activates the object, so a second error while the popup is open just
		// replaces the message.
		ShowPopup();
	}

	public new void ShowPopup()
	{
		base.ShowPopup();
	}

	public new void HidePopup()
	{
		base.HidePopup();
	}
}
