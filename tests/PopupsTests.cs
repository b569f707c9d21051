/*
 * Two nested test classes share the outer static helpers that read a Text or check whether an
 * object is shown; xUnit runs each nested class on its own, and each constructor builds its scene.
 * The popup tests click show buttons or raise popup events directly, then check which popup shows,
 * its texts, stars and button labels. The title tests check the title, the cycling loading text,
 * the relay's state text, the swatch colour and the spinner's turn over time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupsTests
{
    private static string Text(string name)
    {
        return Scene.Find<Text>(name).text;
    }

    private static bool Shown(string name)
    {
        return Scene.Find(name).activeInHierarchy;
    }

    public class Popups
    {
        public Popups()
        {
            Host.Build("popups");
        }

        /// <summary>
        /// Counts how many of the five stars named with the prefix, Star1 to Star5, are shown.
        /// </summary>
        private static int Stars(string prefix)
        {
            return Enumerable.Range(1, 5).Count(i => Shown(string.Format("{0}Star{1}", prefix, i)));
        }

        [Fact]
        public void PopupOfTheTypeIsShownAndItsButtonClosesIt()
        {
            // Showing one popup is expected to hide the other types; each close button hides its
            // own, and raising the event for the Scoring type directly throws
            // InvalidOperationException.
            Host.Run("click ShowConfirmation");
            Assert.True(Shown("ConfirmationContent"));
            Assert.False(Shown("TutorialContent") || Shown("GoalSelectionContent") || Shown("BrokenConveyorContent"));

            Host.Run("click ConfirmNo");
            Assert.False(Shown("ConfirmationContent"));
            Host.Run("click ShowBrokenConveyor");
            Assert.True(Shown("BrokenConveyorContent"));
            Host.Run("click BrokenClose");
            Assert.False(Shown("BrokenConveyorContent"));

            Assert.Throws<InvalidOperationException>(() => Events.Popup.TogglePopup(EPopupTypes.Scoring));
        }

        [Fact]
        public void ErrorShowsItsMessage()
        {
            // The error popup shows the factory message for the chosen error and replaces it when
            // another is shown.
            Host.Run("click ErrorBlockedMetal");
            Assert.True(Shown("IncorrectActionContent"));
            Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.BlockedMetal], Text("ErrorText"));

            Host.Run("click ErrorTooMuchCardboard");
            Assert.Equal(Strings.ErrorPopup.FactoryErrorStrings[EFactoryErrorTypes.TooMuchCardboard], Text("ErrorText"));
        }

        [Fact]
        public void ScorePopupsFillTheirHeaderTextsAndStars()
        {
            // Each score popup fills its header and texts and shows its stars: 3, 4 and 2 here.
            Host.Run("click ShowScore1");
            Assert.True(Shown("Score1Content"));
            Assert.Equal(3, Stars("Score1"));
            Assert.Equal(new[] { "SCORE (RESULTS)", "Interactions: 4 of 5", "Locations: 6 of 10", "Grade: Good" },
                new[] { "Score1Header", "Score1Interaction", "Score1Location", "Score1Grading" }.Select(Text));

            Host.Run("click ShowScore2");
            Assert.True(Shown("Score2Content"));
            Assert.Equal(4, Stars("Score2"));
            Assert.Equal(new[] { "SCORE (RESULTS)", "Introduction: Clear", "Conversation: Polite", "Goals: 3 of 3", "Overall: Very good" },
                new[] { "Score2Header", "Score2Intro", "Score2Conversation", "Score2GoalSelection", "Score2Overall" }.Select(Text));

            Host.Run("click ShowScore3");
            Assert.True(Shown("Score3Content"));
            Assert.Equal(2, Stars("Score3"));
            Assert.Equal(new[] { "SCORE (RESULTS)", "Products: 2", "Waste: 9", "Repairs: 1", "Overall: Fair" },
                new[] { "Score3Header", "Score3Product", "Score3Waste", "Score3Repair", "Score3Overall" }.Select(Text));

            // One star can be asked for directly; six throws IndexOutOfRangeException, one past
            // the five stars.
            Events.Popup.ShowScorePopupModule3(1, "", "", "", "");
            Assert.Equal(1, Stars("Score3"));
            Assert.Throws<IndexOutOfRangeException>(() => Events.Popup.ShowScorePopupModule1(6, "", "", ""));
        }

        [Fact]
        public void TimeUpPopupFillsItsTexts()
        {
            Host.Run("click ShowTimeUp");
            Assert.Equal(Strings.PopupTextStrings.TimeUpHeader, Text("TimeUpHeader"));
            Assert.Equal(Strings.PopupTextStrings.TimeUpBody, Text("TimeUpBody"));
        }

        [Fact]
        public void LabelledButtonsShowTheirLabelAndPassAClickOn()
        {
            // Opens five popups in turn so every labelled button can be read; each label sits on
            // an object named after its button plus Label.
            foreach (var popup in new[] { "Tutorial", "Confirmation", "GoalSelection", "BrokenConveyor", "Score1" }) Host.Run(string.Format("click Show{0}", popup));
            Assert.Equal(new[] { "Continue", "More", "Yes", "No", "Select", "Close", "Finish" },
                new[] { "TutorialContinue", "TutorialMore", "ConfirmYes", "ConfirmNo", "GoalSelect", "BrokenClose", "Score1Finish" }.Select(name => Text(string.Format("{0}Label", name))));

            // More is expected to open the tutorial's next page and Finish to close the first
            // score popup.
            Host.Run("click TutorialMore");
            Assert.True(Shown("TutorialMorePage"));
            Host.Run("click Score1Finish");
            Assert.False(Shown("Score1Content"));
        }
    }

    public class Title
    {
        public Title()
        {
            Host.Build("title");
        }

        [Fact]
        public void LoadingTextCyclesAndTitleIsSet()
        {
            Assert.Equal(Strings.TitleScreen.MainTitle, Text("MainTitleText"));
            // Select is lazy, so the waits run only inside ToArray, one before each reading, in
            // order at 0.6, 1.2, 1.8, 2.4 and 3 s; the text gains a dot each step and drops back
            // to Loading after three.
            var seen = Enumerable.Range(0, 5).Select(i =>
            {
                Host.Run("wait 0.6");
                return Text("LoadingText");
            });
            Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading", "Loading." }, seen.ToArray());
        }

        [Fact]
        public void RelaysPassTheirMomentsOnAndTheSwatchAndSpinnerChange()
        {
            Assert.Equal("Enabled", Text("RelayState"));
            // Also lazy: each command runs as ToArray reads the state, so every reading follows
            // its own command.
            var moments = new[] { "click ToggleRelay", "click ToggleRelay", "enter Relay", "exit Relay", "select Relay", "deselect Relay" }
                .Select(command =>
                {
                    Host.Run(command);
                    return Text("RelayState");
                });
            Assert.Equal(new[] { "Disabled", "Enabled", "Pointer in", "Pointer out", "Selected", "Deselected" }, moments.ToArray());

            // Each colour button sets the swatch to that colour at full alpha.
            Host.Run("click ColorBlue");
            Assert.Equal(new Color(0, 0, 1), Scene.Find<Image>("Swatch").color);
            Host.Run("click ColorRed");
            Assert.Equal(new Color(1, 0, 0), Scene.Find<Image>("Swatch").color);

            // After one second the spinner's z angle is expected 90 lower to one decimal place, a
            // turn of 90 degrees per second.
            var spinner = Scene.Find("Spinner").transform;
            var angle = spinner.eulerAngles.z;
            Host.Run("wait 1");
            Assert.Equal(angle - 90, spinner.eulerAngles.z, 1);
        }
    }
}
