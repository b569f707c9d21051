/*
 * Tags itself as the force-goal-selection popup in Awake; Show and Hide toggle its first child
 * object, and HeaderText is exposed for its title.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForceGoalSelectionPopup : Popup
{
	public Text HeaderText;

	public void Awake()
	{
		PopupType = EPopupTypes.ForceGoalSelection;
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
