/*
 * Raises inspector-assigned UnityEvents whenever this component is enabled or disabled; the null
 * checks skip events that were never assigned.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnableDisableEvent : MonoBehaviour
{
    public UnityEvent OnEnableEvent;
    public UnityEvent OnDisableEvent;

    public void OnEnable()
    {
        if (OnEnableEvent != null)
        {
            OnEnableEvent.Invoke();
        }
    }

    public void OnDisable()
    {
        if (OnDisableEvent != null)
        {
            OnDisableEvent.Invoke();
        }
    }
    

}
