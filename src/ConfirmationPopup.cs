/*
 * Tags itself as the confirmation popup in Awake; Show and Hide toggle its first child object, and
 * HeaderText is exposed for its title.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmationPopup : Popup
{
	public Text HeaderText;

	public void Awake()
	{
		PopupType = EPopupTypes.Confirmation;
		PopupObject = transform.GetChild(0).gameObject;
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
