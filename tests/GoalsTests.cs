/*
 * Builds the goal-definition scene, moves draggable phrases into slots with drag commands and
 * clicks Confirm. The tests check which three goal ids the goals-selected event reports, whether
 * the completion or the force-goal popup shows, and where each phrase ends up in the transform
 * tree.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GoalsTests
{
    /// <summary>
    /// Gathers every report of three goal ids; a new instance per test means it starts empty each
    /// time.
    /// </summary>
    private readonly List<EGoalDefinitions[]> _reported = new List<EGoalDefinitions[]>();

    public GoalsTests()
    {
        Host.Build("goals");
    }

    private static EGoalDefinitions Id(string phrase)
    {
        return Scene.Find<DraggablePhrase>(phrase).GoalId;
    }

    /// <summary>
    /// Clicks Confirm and gives back what the goals-selected event reported.
    /// </summary>
    private List<EGoalDefinitions[]> Confirm()
    {
        // The listener is attached only around this click and removed with the same delegate
        // instance, so reports raised at other times are not counted.
        System.Action<EGoalDefinitions, EGoalDefinitions, EGoalDefinitions> listener = (a, b, c) => _reported.Add(new[] { a, b, c });
        Events.GoalDefinition.OnGoalsSelected += listener;
        Host.Run("click Confirm");
        Events.GoalDefinition.OnGoalsSelected -= listener;
        return _reported;
    }

    [Fact]
    public void ThreePhrasesInTheSlotsAreReportedInSlotOrder()
    {
        // All twelve phrases must carry distinct goal ids and be visible, so each reported id
        // points at one phrase.
        var phrases = Enumerable.Range(1, 12).Select(i => Scene.Find<DraggablePhrase>("Phrase" + i)).ToList();
        Assert.Equal(12, phrases.Select(phrase => phrase.GoalId).Distinct().Count());
        Assert.All(phrases, phrase => Assert.True(phrase.gameObject.activeInHierarchy));

        // Phrases go into the slots out of order; the report is expected in slot order 1, 2, 3,
        // which gives Phrase11, Phrase7, Phrase2.
        Host.Run("drag Phrase7 Slot2");
        Host.Run("drag Phrase2 Slot3");
        Host.Run("drag Phrase11 Slot1");

        var reported = Assert.Single(Confirm());
        Assert.Equal(new[] { Id("Phrase11"), Id("Phrase7"), Id("Phrase2") }, reported);
        Assert.True(Scene.Find("GoalsComplete").activeInHierarchy);
        Assert.False(Scene.Find("ForceGoalContent").activeInHierarchy);
    }

    [Fact]
    public void ConfirmingWithASlotEmptyShowsThePopupAndReportsNothing()
    {
        // Slot 2 stays empty, so Confirm reports nothing and shows the force-goal popup instead.
        Host.Run("drag Phrase1 Slot1");
        Host.Run("drag Phrase2 Slot3");

        Assert.Empty(Confirm());
        Assert.True(Scene.Find("ForceGoalContent").activeInHierarchy);
        Assert.False(Scene.Find("GoalsComplete").activeInHierarchy);
    }

    [Fact]
    public void APhraseDroppedOffAFreeSlotGoesBackToItsPlace()
    {
        var container = Scene.Find("Phrases").transform;
        var slot = Scene.Find<GoalDefinitionSlot>("Slot1");
        var first = Scene.Find<DraggablePhrase>("Phrase5");
        var second = Scene.Find<DraggablePhrase>("Phrase6");
        var firstHome = first.transform.localPosition;
        var secondHome = second.transform.localPosition;

        // A second phrase dropped on the taken slot goes back to the phrase container at its old
        // position, while the first stays in the slot.
        Host.Run("drag Phrase5 Slot1");
        Host.Run("drag Phrase6 Slot1");
        Assert.Same(first, slot.PhraseInSlot);
        Assert.Same(slot.Container, first.transform.parent);
        Assert.Same(container, second.transform.parent);
        Assert.Equal(secondHome, second.transform.localPosition);

        // Confirm is not a slot, so dropping the seated phrase there frees the slot and returns
        // the phrase to its place.
        Host.Run("drag Phrase5 Confirm");
        Assert.Null(slot.PhraseInSlot);
        Assert.Same(container, first.transform.parent);
        Assert.Equal(firstHome, first.transform.localPosition);
    }
}
