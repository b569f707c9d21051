/*
 * Runs the messenger screen. Start links each contact to this controller. EnableConversation
 * clears the message list, deselects the previous contact, flips the open state and selects the
 * new contact. ExtendCharacterBio resizes BioPanel over Options.BioTransitionTime seconds. While
 * the panel is open the contacts list is hidden, and the selected contact's bio appears only once
 * opening finishes. Pressing T flips the same state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MessengerController : MonoBehaviour
{
	public MessengerContact ActiveConversation;
	public List<MessengerContact> Contacts;

	public RectTransform BioPanel;
	public GameObject ContactsPanel;
	public Transform MessageContainer;
	public Transform ResponseContainer;

	[SerializeField]
	public MessengerOptions Options;

	private MessengerContact _lastConveration;
	private bool _conversationOpen;

    void Start()
    {
		InitContacts();
    }

	private void InitContacts()
	{
		foreach (MessengerContact contact in Contacts)
		{
			contact.Controller = this;
		}
	}

	private void WipeMessageHistory()
	{
		foreach (Transform child in MessageContainer.Cast<Transform>().ToArray())
		{
			Destroy(child.gameObject);
		}
	}

	public void EnableConversation(MessengerContact messengerContact)
	{
		if (ActiveConversation != null)
		{
			_lastConveration = ActiveConversation;
		}
		
		// _lastConveration is only ever set from an earlier active contact, so the very first
		// selection skips wiping and deselecting.
		if (_lastConveration != null)
		{
			WipeMessageHistory();
			_lastConveration.Deselect(Options.DeselectedColor);
		}

		// This flips rather than sets the open state, so picking a contact while the bio is open
		// starts a close animation.
		ToggleConversation();

		ActiveConversation = messengerContact;
		ActiveConversation.Select(Options.SelectedColor);
	}

	public void ToggleConversation()
	{
		_conversationOpen = !_conversationOpen;
		StartCoroutine(ExtendCharacterBio());
	}

	public void ToggleConversation(bool value)
	{
		_conversationOpen = value;
		StartCoroutine(ExtendCharacterBio());
	}

	private IEnumerator ExtendCharacterBio()
	{
		float i = 0;
		// rate is progress per second. With BioTransitionTime 0.5, i rises by deltaTime*2 and
		// reaches 1 after about half a second. A time of 0 gives an infinite rate and finishes in
		// one frame.
		float rate = 1/Options.BioTransitionTime;
		Vector2 from;
		Vector2 to;

		if (_conversationOpen)
		{
			ContactsPanel.SetActive(false);
			from = Options.BioWindowClose;
			to = Options.BioWindowOpen;
		}
		else
		{
			// With no contact picked yet (T pressed first) there is no bio to hide.
			if (ActiveConversation != null)
			{
				ActiveConversation.ContactBio.SetActive(false);
			}
			from = Options.BioWindowOpen;
			to = Options.BioWindowClose;
		}
		
		while (i < 1)
		{
			i += Time.deltaTime*rate;
			// Vector2.Lerp clamps i, so the last step lands exactly on the target size even when i
			// overshoots 1.
			BioPanel.sizeDelta = Vector2.Lerp(from, to, i);
			yield return new WaitForEndOfFrame();
		}

		// The final panels switch only after the resize, so the contacts list reappears once
		// closing ends, and the bio appears once opening ends.
		if (!_conversationOpen)
		{
			ContactsPanel.SetActive(true);
		}
		else if (ActiveConversation != null)
		{
			ActiveConversation.ContactBio.SetActive(true);
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.T))
		{
			_conversationOpen = !_conversationOpen;
			StartCoroutine(ExtendCharacterBio());
		}
	}
}

/// <summary>
/// Editor tuning: the contact highlight colors, the bio panel's open and closed sizes, and the
/// transition time in seconds.
/// </summary>
[System.Serializable]
public class MessengerOptions
{
	public Color SelectedColor;
	public Color DeselectedColor;
	public float BioTransitionTime;
	public Vector2 BioWindowOpen;
	public Vector2 BioWindowClose;
}
