using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Raises inspector-set UnityEvents when the EventSystem selects or deselects this object.
/// </summary>
public class SelectDeselectEvent : MonoBehaviour, ISelectHandler, IDeselectHandler {
    public UnityEvent OnSelectEvent;
    public UnityEvent OnDeselectEvent;

    /// <summary>
    /// The wrappers take no event data, so other UnityEvents or buttons can trigger the same
    /// responses as the EventSystem handlers below.
    /// </summary>
    public void SelectWrapper()
    {
        if (OnSelectEvent != null)
        {
            OnSelectEvent.Invoke();
        }
    }

    public void DeselectWrapper()
    {
        if (OnDeselectEvent != null)
        {
            OnDeselectEvent.Invoke();
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (OnSelectEvent != null)
        {
            OnSelectEvent.Invoke();
        }
    }

    public void OnDeselect(BaseEventData eventData)
    {
        if (OnDeselectEvent != null)
        {
            OnDeselectEvent.Invoke();
        }
    }
}
