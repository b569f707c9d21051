/*
 * Runs the goal-picking activity. On enable, it fills the draggable phrases with the unlocked goal
 * texts in shuffled order. Each phrase's drag end comes back through RequestEndpoint, which places
 * the selected phrase into a hovered empty slot or sends it home. ConfirmGoalSelection checks the
 * first three slots, reports their goal ids when all are filled, and raises the complete or
 * incomplete event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

using Strings;

public class GoalDefinitionActivity : MonoBehaviour
{
    public UnityEvent OnActivityComplete;
    public UnityEvent OnActivityIncomplete;

    public List<GoalDefinitionSlot> PhraseSlots;
    public List<DraggablePhrase> Phrases;
    public int AvailablePhraseCount;
    public float Angle;
    public DraggablePhrase SelectedPhrase;

    public Transform PhraseContainer;



    private ISeeYouModule2.DataManager _data;

    public void OnEnable()
    {
        if (!_data)
        {
            // The Unity null check also treats a destroyed DataManager as missing, so it is looked
            // up again.
            _data = GameObject.Find("ApplicationMaster").GetComponentInChildren<ISeeYouModule2.DataManager>();
        }
        InitPhrases();

    }

    public void InitPhrases()
    {
        var allGoals = new Dictionary<EGoalDefinitions, string>()
        {
            { EGoalDefinitions.DefinitionA, GoalDefinitionStrings.GoalStringA },
            { EGoalDefinitions.DefinitionB, GoalDefinitionStrings.GoalStringB },
            { EGoalDefinitions.DefinitionC, GoalDefinitionStrings.GoalStringC },
            { EGoalDefinitions.DefinitionD, GoalDefinitionStrings.GoalStringD },
            { EGoalDefinitions.DefinitionE, GoalDefinitionStrings.GoalStringE },
            { EGoalDefinitions.DefinitionF, GoalDefinitionStrings.GoalStringF },
            { EGoalDefinitions.DefinitionG, GoalDefinitionStrings.GoalStringG },
            { EGoalDefinitions.DefinitionH, GoalDefinitionStrings.GoalStringH },
            { EGoalDefinitions.DefinitionI, GoalDefinitionStrings.GoalStringI },
            { EGoalDefinitions.DefinitionJ, GoalDefinitionStrings.GoalStringJ },
            { EGoalDefinitions.DefinitionK, GoalDefinitionStrings.GoalStringK },
            { EGoalDefinitions.DefinitionL, GoalDefinitionStrings.GoalStringL }
        };

        var unlockedGoals = new Dictionary<EGoalDefinitions, string>();

        // Only entries whose value is true are used. A key with no entry in allGoals throws
        // KeyNotFoundException.
        foreach (var definition in _data.UnlockedDefinitions.Where(definition => definition.Value))
        {
            Debug.LogError(string.Format("Found unlocked definition - {0}", definition.Key));
            unlockedGoals.Add(definition.Key, allGoals[definition.Key]);
        }

        //randomize the order of the goal statements
        var randomized = unlockedGoals.Shuffle();

        //init the randomized goal statements into the available slots
        for (int i = 0; i < randomized.Count; i++)
        {
            // Phrases must hold at least as many entries as there are unlocked goals. Phrases past
            // that count are left in whatever active state they already had.
            var phrase = Phrases[i];
            phrase.gameObject.SetActive(true);
            phrase.GoalId = randomized.ElementAt(i).Key;
            // Each phrase gets this manager set here, which its drag handlers need before any
            // drag.
            phrase.ActivityManager = this;
            phrase.PhraseText.text = randomized.ElementAt(i).Value;
        }
    }

    public bool ShouldAssignPhrase()
    {
        //find the first drag slot that is being hovered over
        var slotHover = PhraseSlots.FirstOrDefault(slot => slot.HoveringOver);

        //if our hover slot is null, we return prematurely
        if (slotHover == null) return false;

        // A slot counts as free only when it is hovered and its PhraseInSlot is null or destroyed,
        // so dropping on an occupied slot sends the phrase home.
        if (slotHover)
        {
            return (slotHover && !slotHover.PhraseInSlot);
        }
        return false;
    }

    public void AssignToSlot()
    {
        // Uses First, which throws if no slot is hovered; the method is only reached after
        // ShouldAssignPhrase found one.
        var selectedSlot = PhraseSlots.First(slot => slot.HoveringOver);
        selectedSlot.PhraseInSlot = SelectedPhrase;
        SelectedPhrase.AssignToSlot(selectedSlot);
    }

    public void AssignToBase()
    {
        SelectedPhrase.SetToBase();
    }

    public void RequestEndpoint()
    {
        if (ShouldAssignPhrase())
        {
            AssignToSlot();
        }
        else
        {
            AssignToBase();
        }
    }

    //IF all three slots have a phrase in it, report the selected goals and continue on to next part of module/lab
    public void ConfirmGoalSelection()
    {
        if (AllGoalsDefined())
        {
            FinishGoalSelection();
            OnActivityComplete.Invoke();
        }
        else
        {
            OnActivityIncomplete.Invoke();
        }
    }

    public bool AllGoalsDefined()
    {
        // Checks exactly slots 0–2, so PhraseSlots needs at least three entries.
        return PhraseSlots[0].PhraseInSlot && PhraseSlots[1].PhraseInSlot && PhraseSlots[2].PhraseInSlot;
    }

    public void FinishGoalSelection()
    {
        // These reads assume all three slots are filled, which ConfirmGoalSelection checks before
        // calling this.
        var selection1 = PhraseSlots[0].PhraseInSlot.GoalId;
        var selection2 = PhraseSlots[1].PhraseInSlot.GoalId;
        var selection3 = PhraseSlots[2].PhraseInSlot.GoalId;

        Events.GoalDefinition.GoalsSelected(selection1, selection2, selection3);
    }
}
