/*
 * Three test classes build the messenger, tabs and quiz scenes, each waiting one second before
 * every test, and drive them with clicks and the T key. The messenger tests check which
 * conversation, bio and contacts panel show, the bio panel's size and the contacts' colours
 * against the controller's options. The tabs tests check tab widths and content, and the quiz
 * tests check the answer toggles and the recorded choice.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MessengerTests
{
    public MessengerTests()
    {
        Host.Build("messenger");
        Host.Run("wait 1");
    }

    [Fact]
    public void PickingAContactOpensItsConversationAndBio_AfterTThePickOfTheOtherWipesTheMessages()
    {
        var controller = Scene.Find<MessengerController>("MessengerController");
        // Picking ContactA shows its conversation and bio, hides the contacts list, opens the bio
        // panel, marks the contact selected and puts two messages in the container.
        Host.Run("click ContactA");
        Assert.True(Scene.Find("ConversationA").activeSelf);
        Assert.True(Scene.Find("BioA").activeSelf);
        Assert.False(Scene.Find("ContactsPanel").activeSelf);
        Assert.Equal(controller.Options.BioWindowOpen, controller.BioPanel.sizeDelta);
        Assert.Equal(controller.Options.SelectedColor, Scene.Find<Image>("ContactA").color);
        Assert.Equal(2, controller.MessageContainer.childCount);

        // T is expected to close the bio panel and bring back the contacts; picking ContactB then
        // deselects A, shows B's conversation and leaves the message container empty.
        Host.Run("key T");
        Assert.True(Scene.Find("ContactsPanel").activeSelf);
        Assert.False(Scene.Find("BioA").activeSelf);
        Assert.Equal(controller.Options.BioWindowClose, controller.BioPanel.sizeDelta);

        Host.Run("click ContactB");
        Assert.Same(Scene.Find<MessengerContact>("ContactB"), controller.ActiveConversation);
        Assert.True(Scene.Find("ConversationB").activeSelf);
        Assert.True(Scene.Find("BioB").activeSelf);
        Assert.False(Scene.Find("ConversationA").activeSelf);
        Assert.Equal(controller.Options.DeselectedColor, Scene.Find<Image>("ContactA").color);
        Assert.Equal(controller.Options.SelectedColor, Scene.Find<Image>("ContactB").color);
        Assert.Equal(0, controller.MessageContainer.childCount);
    }

    [Fact]
    public void TBeforeAnyContactSlidesTheEmptyPanelOpenAndBack()
    {
        var controller = Scene.Find<MessengerController>("MessengerController");
        // With no contact picked, T still opens the bio panel; a second T brings the contacts
        // back, and picking a contact then works as usual.
        Host.Run("key T");
        Assert.Equal(controller.Options.BioWindowOpen, controller.BioPanel.sizeDelta);

        Host.Run("key T");
        Assert.True(Scene.Find("ContactsPanel").activeSelf);
        Host.Run("click ContactA");
        Assert.True(Scene.Find("BioA").activeSelf);
    }
}

public class TabsTests
{
    private readonly TabOptions _options;

    public TabsTests()
    {
        Host.Build("tabs");
        Host.Run("wait 1");
        // Widths are compared against the manager's options, not fixed numbers.
        _options = Scene.Find<TabManager>("TabManager").TabOptions;
    }

    private float Width(string tab)
    {
        return Scene.Find<LayoutElement>(tab).preferredWidth;
    }

    [Fact]
    public void TheFirstTabStartsOpenAndWide()
    {
        Assert.Equal(_options.OpenTabSize, Width("Tab1"));
        Assert.True(Scene.Find("Tab1Content").activeSelf);
        Assert.False(Scene.Find("Tab2Content").activeSelf);
    }

    [Fact]
    public void OpeningATabWidensItAndNarrowsTheLast_ClickingItAgainLeavesItOpen()
    {
        // Opening Tab2 widens it and narrows Tab1; a second click is expected to keep it open and
        // current rather than close it.
        Host.Run("click Tab2");
        Assert.Equal(_options.OpenTabSize, Width("Tab2"));
        Assert.Equal(_options.ClosedTabSize, Width("Tab1"));
        Assert.False(Scene.Find("Tab1Content").activeSelf);

        Host.Run("click Tab2");
        Assert.Equal(_options.OpenTabSize, Width("Tab2"));
        Assert.True(Scene.Find("Tab2Content").activeSelf);
        Assert.Same(Scene.Find<ResizableTab>("Tab2"), Scene.Find<TabManager>("TabManager").CurrentlyOpenTab);
    }
}

public class QuizTests
{
    public QuizTests()
    {
        Host.Build("quiz");
        Host.Run("wait 1");
    }

    [Fact]
    public void EachAnswerGetsAToggleFromThePrefabWithItsText()
    {
        // One toggle per answer is expected under the choice container; clone names count from 1,
        // so Answer(Clone)#3 shows QuestionAnswers[2].
        var question = Scene.Find<MultipleChoiceQuestion>("Question");
        Assert.Equal(question.QuestionAnswers.Count, question.ChoiceRectTransform.childCount);
        Assert.Equal(question.QuestionAnswers[2], Scene.Find<MultipleChoiceAnswer>("Answer(Clone)#3").AnswerText.text);
    }

    [Fact]
    public void ConfirmingRecordsTheChosenIndex_ChoosingAnotherSwitchesTheFirstOff()
    {
        // Confirm records the index of the chosen toggle, 2 for the third answer; choosing the
        // second switches the third off and records 1.
        Host.Run("click Answer(Clone)#3");
        Host.Run("click Confirm");
        Assert.Equal(2, Scene.Find<MultipleChoiceQuestion>("Question").SelectedAnswerIndex);

        Host.Run("click Answer(Clone)#2");
        Assert.False(Scene.Find<Toggle>("Answer(Clone)#3").isOn);
        Host.Run("click Confirm");
        Assert.Equal(1, Scene.Find<MultipleChoiceQuestion>("Question").SelectedAnswerIndex);
    }
}
