/*
 * A messenger contact entry. Opening it hands the contact to its controller, which deselects the
 * previous contact and then calls Select on this one. Select and Deselect recolor the background
 * and show or hide the conversation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessengerContact : MonoBehaviour
{
	public MessengerController Controller;
	public GameObject ConversationObject;
	public Image BackgroundImage;
	public GameObject ContactBio;

	private bool _isActive;

	public void OpenConversation()
	{
		Controller.EnableConversation(this);
	}

	public void Select(Color selectedColor)
	{
		_isActive = true;
		BackgroundImage.color = selectedColor;
		ConversationObject.SetActive(true);
	}

	public void Deselect(Color deselectedColor)
	{
		_isActive = false;
		BackgroundImage.color = deselectedColor;
		ConversationObject.SetActive(false);
	}
}
