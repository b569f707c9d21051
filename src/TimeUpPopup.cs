/*
 * Fills the time-up header and body once in Awake from the shared popup strings; this type does
 * not derive from Popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeUpPopup : MonoBehaviour
{
	public Text HeaderText;
	public Text BodyText;

	public void Awake()
	{
		HeaderText.text = Strings.PopupTextStrings.TimeUpHeader;
		BodyText.text = Strings.PopupTextStrings.TimeUpBody;
	}
}
