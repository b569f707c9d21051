/*
 * Base popup: shows or hides PopupObject, which subclasses assign, and carries the PopupType that
 * PopupManager matches on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup : MonoBehaviour, IPopup
{
	public GameObject PopupObject { get; set; }

	public EPopupTypes PopupType { get; set; }

	public void ShowPopup()
	{
		PopupObject.SetActive(true);
	}

	public void HidePopup()
	{
		PopupObject.SetActive(false);
	}
}
