using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The goal definition of module 2: twelve phrases offered for the unlocked goals, three slots, the
/// confirm button and the popup that asks for all three slots to be filled.
/// </summary>
public static class GoalsScreen
{
    public static void Build()
    {
        var root = Scene.Root("Goals");

        Scene.Add<ISeeYouModule2.DataManager>("ApplicationMaster", root);

        var popup = Scene.Add<ForceGoalSelectionPopup>("ForceGoalPopup", root);
        var popupContent = Scene.Hidden("ForceGoalContent", popup.gameObject);
        popup.HeaderText = Scene.Text("ForceGoalHeader", popupContent);
        popup.HeaderText.text = "Place a goal in each of the three slots";
        Scene.Button("CloseForceGoal", popupContent, popup.HidePopup);

        var complete = Scene.Hidden("GoalsComplete", root);

        var activity = Scene.Add<GoalDefinitionActivity>("GoalActivity", root);
        activity.PhraseContainer = Scene.Add("Phrases", activity.gameObject).transform;
        activity.Phrases = Enumerable.Range(1, 12).Select(i => Phrase(i, activity.PhraseContainer.gameObject)).ToList();
        activity.PhraseSlots = Enumerable.Range(1, 3).Select(i =>
        {
            var slot = Scene.Add(string.Format("Slot{0}", i), activity.gameObject, 400, -100 * (i - 1)).AddComponent<GoalDefinitionSlot>();
            slot.Container = Scene.Add(string.Format("Slot{0}Container", i), slot.gameObject).transform;
            return slot;
        }).ToList();
        activity.OnActivityComplete.AddListener(() => complete.SetActive(true));
        activity.OnActivityIncomplete.AddListener(popup.ShowPopup);
        Scene.Button("Confirm", activity.gameObject, activity.ConfirmGoalSelection);

        root.SetActive(true);
    }

    /// <summary>
    /// A hidden phrase in its place in the column, with its text, outline, shadow and canvas group.
    /// </summary>
    private static DraggablePhrase Phrase(int index, GameObject container)
    {
        var phraseObject = Scene.Add(string.Format("Phrase{0}", index), container, 0, -40 * (index - 1));
        phraseObject.SetActive(false);
        phraseObject.AddComponent<CanvasGroup>();
        var phrase = phraseObject.AddComponent<DraggablePhrase>();
        phrase.PhraseText = Scene.Text(string.Format("Phrase{0}Text", index), phraseObject);
        phrase.HoverOutline = phraseObject.AddComponent<Outline>();
        phrase.DropShadow = phraseObject.AddComponent<Shadow>();
        phrase.HoverOutline.enabled = false;
        phrase.DropShadow.enabled = false;
        return phrase;
    }
}
