using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The messenger: two contacts in the contacts panel, their conversations and bios, the bio panel
/// and a message container holding two messages.
/// </summary>
public static class MessengerScreen
{
    public static void Build()
    {
        var root = Scene.Root("Messenger");

        var controller = Scene.Add<MessengerController>("MessengerController", root);
        controller.Options.SelectedColor = new Color(0.6f, 0.8f, 1);
        controller.Options.DeselectedColor = new Color(1, 1, 1);
        controller.Options.BioTransitionTime = 0.5f;
        controller.Options.BioWindowOpen = new Vector2(300, 400);
        controller.Options.BioWindowClose = new Vector2(0, 400);

        controller.ContactsPanel = Scene.Add("ContactsPanel", controller.gameObject);
        controller.BioPanel = Scene.Rect(Scene.Add("BioPanel", controller.gameObject));
        controller.BioPanel.sizeDelta = controller.Options.BioWindowClose;

        var messages = Scene.Add("Messages", controller.gameObject);
        Scene.Text("Message1", messages).text = "Morning! Have you seen the new rota?";
        Scene.Text("Message2", messages).text = "Not yet, I'll look after lunch.";
        controller.MessageContainer = messages.transform;

        controller.Contacts = new List<MessengerContact>
        {
            Contact(controller, "A"),
            Contact(controller, "B")
        };

        root.SetActive(true);
    }

    /// <summary>
    /// A contact's row in the contacts panel, with its conversation and its bio in the bio panel.
    /// </summary>
    private static MessengerContact Contact(MessengerController controller, string letter)
    {
        var contact = Scene.Add<MessengerContact>(string.Format("Contact{0}", letter), controller.ContactsPanel);
        contact.BackgroundImage = contact.gameObject.AddComponent<Image>();
        contact.ConversationObject = Scene.Hidden(string.Format("Conversation{0}", letter), controller.gameObject);
        contact.ContactBio = Scene.Hidden(string.Format("Bio{0}", letter), controller.BioPanel.gameObject);
        contact.gameObject.AddComponent<Button>().onClick.AddListener(contact.OpenConversation);
        return contact;
    }
}
