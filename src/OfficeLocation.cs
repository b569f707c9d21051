/*
 * A location screen tied to an EOfficeLocations id, shown and hidden by the map through
 * EnableScreen and DisableScreen.
 */
using UnityEngine;

public class OfficeLocation : MonoBehaviour
{
	public EOfficeLocations LocationId;
	public GameObject LocationScreen;
	public GameObject Tablet;
	public GameObject ConversationTrigger;

	public void EnableScreen()
	{
		LocationScreen.SetActive(true);
	}

	public void DisableScreen()
	{
		LocationScreen.SetActive(false);
	}
}
