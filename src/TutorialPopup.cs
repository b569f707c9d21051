/*
 * Tags itself as the tutorial popup in Awake; Show and Hide toggle its first child object.
 */
using UnityEngine;

public class TutorialPopup : Popup
{
	private void Awake()
	{
		PopupType = EPopupTypes.Tutorial;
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
