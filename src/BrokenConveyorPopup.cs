/*
 * Tags itself as the broken conveyor belt popup in Awake; Show and Hide toggle its first child
 * object.
 */
using UnityEngine;

public class BrokenConveyorPopup : Popup
{
	public void Awake()
	{
		PopupType = EPopupTypes.BrokenConveyorBelt;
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
