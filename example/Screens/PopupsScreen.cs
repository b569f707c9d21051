/*
 * Builds one screen holding every popup type, so each can be opened and closed from commands. Four
 * popups are registered with PopupManager and opened through Events.Popup.TogglePopup. The
 * incorrect-action popup gets one button per EFactoryErrorTypes value. The three score popups get
 * five hidden stars and their text fields, and open with fixed sample values. The time-up popup is
 * a hidden object shown and hidden directly. Each close or continue control is a Labelled button
 * with no onClick listener; the button script added to it carries the action through
 * OnButtonPress.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popups: PopupManager with the tutorial, confirmation, goal-selection and broken-conveyor
/// popups, the incorrect-action popup, the three score popups and the time-up popup, each closed by a
/// labelled button, and plain buttons that raise the popup and score events with sample values.
/// </summary>
public static class PopupsScreen
{
    public static void Build()
    {
        var root = Scene.Root("Popups");

        var tutorial = Scene.Add<TutorialPopup>("TutorialPopup", root);
        var tutorialContent = Scene.Hidden("TutorialContent", tutorial.gameObject);
        var morePage = Scene.Hidden("TutorialMorePage", tutorialContent);
        // Continue hides the tutorial popup; More shows the hidden more page inside the tutorial
        // content.
        Labelled("TutorialContinue", tutorialContent).AddComponent<ContinueButton>().OnButtonPress.AddListener(tutorial.HidePopup);
        Labelled("TutorialMore", tutorialContent).AddComponent<MoreButton>().OnButtonPress.AddListener(() => morePage.SetActive(true));

        var confirmation = Scene.Add<ConfirmationPopup>("ConfirmationPopup", root);
        var confirmationContent = Scene.Hidden("ConfirmationContent", confirmation.gameObject);
        // Yes and No both only hide the confirmation popup.
        Labelled("ConfirmYes", confirmationContent).AddComponent<YesButton>().OnButtonPress.AddListener(confirmation.HidePopup);
        Labelled("ConfirmNo", confirmationContent).AddComponent<NoButton>().OnButtonPress.AddListener(confirmation.HidePopup);

        var goalSelection = Scene.Add<ForceGoalSelectionPopup>("GoalSelectionPopup", root);
        var goalSelectionContent = Scene.Hidden("GoalSelectionContent", goalSelection.gameObject);
        Labelled("GoalSelect", goalSelectionContent).AddComponent<SelectButton>().OnButtonPress.AddListener(goalSelection.HidePopup);

        var brokenConveyor = Scene.Add<BrokenConveyorPopup>("BrokenConveyorPopup", root);
        var brokenConveyorContent = Scene.Hidden("BrokenConveyorContent", brokenConveyor.gameObject);
        Labelled("BrokenClose", brokenConveyorContent).AddComponent<CloseButton>().OnButtonPress.AddListener(brokenConveyor.HidePopup);

        var manager = Scene.Add<PopupManager>("PopupManager", root);
        // The manager holds these four; the Show buttons below reach them only through the popup
        // event, never by calling a popup directly.
        manager.Popups.Add(tutorial);
        manager.Popups.Add(confirmation);
        manager.Popups.Add(goalSelection);
        manager.Popups.Add(brokenConveyor);
        Scene.Button("ShowTutorial", root, () => Events.Popup.TogglePopup(EPopupTypes.Tutorial));
        Scene.Button("ShowConfirmation", root, () => Events.Popup.TogglePopup(EPopupTypes.Confirmation));
        Scene.Button("ShowGoalSelection", root, () => Events.Popup.TogglePopup(EPopupTypes.ForceGoalSelection));
        Scene.Button("ShowBrokenConveyor", root, () => Events.Popup.TogglePopup(EPopupTypes.BrokenConveyorBelt));

        var error = Scene.Add<IncorrectActionPopup>("IncorrectActionPopup", root);
        var errorContent = Scene.Hidden("IncorrectActionContent", error.gameObject);
        error.ErrorText = Scene.Text("ErrorText", errorContent);
        Labelled("ErrorClose", errorContent).AddComponent<CloseButton>().OnButtonPress.AddListener(error.HidePopup);
        // One button per error type, named "Error" followed by the value's name.
        foreach (EFactoryErrorTypes type in Enum.GetValues(typeof(EFactoryErrorTypes)))
        {
            // Each lambda captures the value of its own iteration.
            var errorType = type;
            Scene.Button(string.Format("Error{0}", type), root, () => Events.Popup.ToggleErrorPopup(errorType));
        }

        var score1 = Scene.Add<ISeeYouModule1.ScorePopup>("Score1Popup", root);
        score1.PopupContent = Scene.Hidden("Score1Content", score1.gameObject);
        score1.Stars = Stars("Score1", score1.PopupContent);
        score1.HeaderText = Scene.Text("Score1Header", score1.PopupContent);
        score1.InteractionText = Scene.Text("Score1Interaction", score1.PopupContent);
        score1.LocationText = Scene.Text("Score1Location", score1.PopupContent);
        score1.GradingText = Scene.Text("Score1Grading", score1.PopupContent);
        Labelled("Score1Finish", score1.PopupContent).AddComponent<FinishButton>().OnButtonPress.AddListener(score1.HidePopup);
        // Opens with three stars and fixed sample texts.
        Scene.Button("ShowScore1", root, () => Events.Popup.ShowScorePopupModule1(3, "Interactions: 4 of 5", "Locations: 6 of 10", "Grade: Good"));

        var score2 = Scene.Add<ISeeYouModule2.ScorePopup>("Score2Popup", root);
        score2.PopupContent = Scene.Hidden("Score2Content", score2.gameObject);
        score2.Stars = Stars("Score2", score2.PopupContent);
        score2.HeaderText = Scene.Text("Score2Header", score2.PopupContent);
        score2.IntroText = Scene.Text("Score2Intro", score2.PopupContent);
        score2.ConversationText = Scene.Text("Score2Conversation", score2.PopupContent);
        score2.GoalSelectionText = Scene.Text("Score2GoalSelection", score2.PopupContent);
        score2.OverallText = Scene.Text("Score2Overall", score2.PopupContent);
        Labelled("Score2Finish", score2.PopupContent).AddComponent<FinishButton>().OnButtonPress.AddListener(score2.HidePopup);
        // Opens with four stars and fixed sample texts.
        Scene.Button("ShowScore2", root, () => Events.Popup.ShowScorePopupModule2(4, "Introduction: Clear", "Conversation: Polite", "Goals: 3 of 3", "Overall: Very good"));

        var score3 = Scene.Add<ISeeYouModule3.ScorePopup>("Score3Popup", root);
        score3.PopupContent = Scene.Hidden("Score3Content", score3.gameObject);
        score3.Stars = Stars("Score3", score3.PopupContent);
        score3.HeaderText = Scene.Text("Score3Header", score3.PopupContent);
        score3.ProductText = Scene.Text("Score3Product", score3.PopupContent);
        score3.WasteText = Scene.Text("Score3Waste", score3.PopupContent);
        score3.RepairText = Scene.Text("Score3Repair", score3.PopupContent);
        score3.OverallText = Scene.Text("Score3Overall", score3.PopupContent);
        Labelled("Score3Finish", score3.PopupContent).AddComponent<FinishButton>().OnButtonPress.AddListener(score3.HidePopup);
        // Opens with two stars and fixed sample texts.
        Scene.Button("ShowScore3", root, () => Events.Popup.ShowScorePopupModule3(2, "Products: 2", "Waste: 9", "Repairs: 1", "Overall: Fair"));

        // The popup object itself is hidden, and its Continue button is inside it. The button
        // cannot be clicked until ShowTimeUp runs, and showing it reports only "TimeUpPopup
        // shown".
        var timeUp = Scene.Hidden("TimeUpPopup", root);
        var timeUpPopup = timeUp.AddComponent<TimeUpPopup>();
        timeUpPopup.HeaderText = Scene.Text("TimeUpHeader", timeUp);
        timeUpPopup.BodyText = Scene.Text("TimeUpBody", timeUp);
        Labelled("TimeUpContinue", timeUp).AddComponent<ContinueButton>().OnButtonPress.AddListener(() => timeUp.SetActive(false));
        Scene.Button("ShowTimeUp", root, () => timeUp.SetActive(true));

        root.SetActive(true);
    }

    /// <summary>
    /// A button whose labelled-button script binds it in Awake, with its label as a child.
    /// </summary>
    private static GameObject Labelled(string name, GameObject parent)
    {
        // Made with no listener; the child label is named NAMELabel, and the button's GameObject
        // is returned so the caller can add the button script.
        var button = Scene.Button(name, parent, null);
        Scene.Text(string.Format("{0}Label", name), button.gameObject);
        return button.gameObject;
    }

    private static GameObject[] Stars(string prefix, GameObject content)
    {
        // Five stars named PREFIXStar1 to PREFIXStar5, such as Score2Star1 to Score2Star5, all
        // hidden at the start.
        var stars = new GameObject[5];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = Scene.Hidden(string.Format("{0}Star{1}", prefix, i + 1), content);
        }
        return stars;
    }
}
