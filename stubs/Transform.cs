// Stand-in for the Unity engine (not Unity's code): Transform and RectTransform, with no rotation or
// scale maths. A position is the parent's position plus the local one; anchoredPosition is the local x, y.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return _parent; }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return _children.ToList().GetEnumerator();
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Keeps the world position unless worldPositionStays is false; an object that goes in or out
        /// of an active hierarchy is enabled or disabled as in Unity.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var worldPosition = position;
            var wasActive = gameObject.activeInHierarchy;
            Attach(parent);
            if (worldPositionStays) position = worldPosition;
            EngineLoop.Reconcile(gameObject, wasActive);
        }

        public void SetAsLastSibling()
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Add(this);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        internal void Attach(Transform parent)
        {
            if (_parent != null) _parent._children.Remove(this);
            else GameObject.Roots.Remove(gameObject);

            _parent = parent;
            if (parent != null) parent._children.Add(this);
            else GameObject.Roots.Add(gameObject);
        }

        /// <summary>
        /// This transform, then every one below it, depth first.
        /// </summary>
        internal IEnumerable<Transform> Descendants()
        {
            yield return this;
            foreach (var child in _children.ToArray())
            {
                foreach (var descendant in child.Descendants()) yield return descendant;
            }
        }

        internal virtual void CopyFrom(Transform source)
        {
            localPosition = source.localPosition;
            localScale = source.localScale;
            eulerAngles = source.eulerAngles;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get; set; }

        public Vector2 pivot { get; set; }

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            sizeDelta = ((RectTransform)source).sizeDelta;
            pivot = ((RectTransform)source).pivot;
        }
    }
}
