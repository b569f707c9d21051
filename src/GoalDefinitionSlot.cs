/*
 * Marks a drop target: pointer enter and exit keep HoveringOver current for the activity manager,
 * which also sets PhraseInSlot and parents placed phrases under Container.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GoalDefinitionSlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public bool HoveringOver;
    public DraggablePhrase PhraseInSlot;
    public Transform Container;

    public void OnPointerEnter(PointerEventData eventData)
    {
        HoveringOver = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HoveringOver = false;
    }
}
