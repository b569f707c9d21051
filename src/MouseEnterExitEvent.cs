/*
 * Forwards pointer enter and exit on this UI element to UnityEvents set in the inspector;
 * unassigned events are skipped by the null checks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class MouseEnterExitEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UnityEvent OnPointerEnterEvent;
    public UnityEvent OnPointerExitEvent;

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (OnPointerEnterEvent != null)
        {
            OnPointerEnterEvent.Invoke();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (OnPointerExitEvent != null)
        {
            OnPointerExitEvent.Invoke();
        }
    }

}
