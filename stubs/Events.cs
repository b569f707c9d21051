// Stand-in for the Unity engine (not Unity's code): UnityEngine.Events, the inspector-bound events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        /// <summary>
        /// Holds only runtime listeners; Unity's persistent, inspector-set calls are absent.
        /// </summary>
        private List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            _listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray()) listener();
        }

        internal UnityEvent Copy()
        {
            return new UnityEvent { _listeners = new List<UnityAction>(_listeners) };
        }
    }
}
