// Stand-in for the Unity engine (not Unity's code): UnityEngine.Object, GameObject and Component, with
// only the members that the game's scripts and the host call. Lifecycle calls live in EngineLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for a destroyed object, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.Destroyed;
        }

        /// <summary>
        /// Takes a GameObject out of its parent and ends it, with OnDisable for what was active.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject;
            if (!gameObject) return;

            gameObject.SetActive(false);
            gameObject.transform.Attach(null);
            GameObject.Roots.Remove(gameObject);
            gameObject.End();
        }

        /// <summary>
        /// Copies a GameObject with its children and components. References into the original tree
        /// point to their copies; the copy has no parent, keeps activeSelf and wakes if active.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree((GameObject)(Object)original, copies);
            copy.name = original.name + "(Clone)";

            foreach (var pair in copies.ToArray())
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                foreach (var field in Serialization.Fields(pair.Key.GetType()))
                {
                    field.SetValue(pair.Value, Serialization.Copy(field.GetValue(pair.Key), copies));
                }
            }

            copy.transform.position = position;
            if (copy.activeSelf) EngineLoop.Activate(copy);
            return (T)(Object)copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> copies)
        {
            var copy = new GameObject(source.name);
            copy.ActiveSelfField = source.activeSelf;
            copy.transform.CopyFrom(source.transform);
            copies[source] = copy;
            copies[source.transform] = copy.transform;

            foreach (var component in source.Components.Skip(1))
            {
                var copiedComponent = (Component)Activator.CreateInstance(component.GetType());
                copiedComponent.gameObject = copy;
                copy.Components.Add(copiedComponent);
                copies[component] = copiedComponent;
            }

            foreach (Transform child in source.transform)
            {
                var childCopy = CloneTree(child.gameObject, copies);
                childCopy.transform.Attach(copy.transform);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelfField = true;

        /// <summary>
        /// Every object carries a RectTransform in this stand-in, so UI and plain objects are alike.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            transform.gameObject = this;
            Components.Add(transform);
            Roots.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return ActiveSelfField; }
        }

        public bool activeInHierarchy
        {
            get { return ActiveSelfField && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (ActiveSelfField == value) return;
            var wasActive = activeInHierarchy;
            ActiveSelfField = value;
            EngineLoop.Reconcile(this, wasActive);
        }

        /// <summary>
        /// An active object by name, searched through every loaded hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Roots.ToArray().SelectMany(root => root.transform.Descendants())
                .Select(transform => transform.gameObject)
                .FirstOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Fills null serialized events, lists, arrays and [Serializable] values, as Unity's serializer
        /// does, then wakes the component if the object is active in the hierarchy.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Serialization.FillEmpty(component);
            Components.Add(component);
            if (activeInHierarchy) EngineLoop.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return Components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        /// <summary>
        /// Searches this object first, then its children depth first; inactive ones only when asked.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return transform.Descendants()
                .Where(transform => includeInactive || transform.gameObject.activeInHierarchy)
                .SelectMany(transform => transform.gameObject.Components.OfType<T>())
                .FirstOrDefault();
        }

        internal void End()
        {
            Destroyed = true;
            foreach (var component in Components) component.Destroyed = true;
            foreach (Transform child in transform) child.gameObject.End();
        }
    }

    public class Component : Object
    {
        internal bool Awoken;
        internal bool EnableCalled;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        /// <summary>
        /// This object's component, or else the nearest parent's.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var current = transform; current != null; current = current.parent)
            {
                var found = current.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// What Unity's serializer would hold of a component: its public and [SerializeField] fields.
    /// </summary>
    internal static class Serialization
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

        public static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fields;
            if (_fields.TryGetValue(type, out fields)) return fields;

            var found = new List<FieldInfo>();
            for (var current = type; current != null && current != typeof(Component); current = current.BaseType)
            {
                found.AddRange(current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(field => !field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField), false))));
            }
            return _fields[type] = found.ToArray();
        }

        public static void FillEmpty(object target)
        {
            foreach (var field in Fields(target.GetType()).Where(field => field.GetValue(target) == null))
            {
                var type = field.FieldType;
                if (type.IsArray)
                    field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (IsList(type) || typeof(Events.UnityEvent).IsAssignableFrom(type) || IsSerializableClass(type))
                    field.SetValue(target, Activator.CreateInstance(type));
            }
        }

        /// <summary>
        /// A copy of a serialized value: references into the copied tree become their copies, events,
        /// lists, arrays and [Serializable] values are copied, everything else is shared.
        /// </summary>
        public static object Copy(object value, Dictionary<object, object> copies)
        {
            if (value == null) return null;
            object copied;
            if (copies.TryGetValue(value, out copied)) return copied;

            var type = value.GetType();
            var unityEvent = value as Events.UnityEvent;
            if (unityEvent != null) return unityEvent.Copy();
            if (type.IsArray)
            {
                var source = (Array)value;
                var array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) array.SetValue(Copy(source.GetValue(i), copies), i);
                return array;
            }
            if (IsList(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(Copy(item, copies));
                return list;
            }
            if (IsSerializableClass(type))
            {
                var copy = Activator.CreateInstance(type);
                foreach (var field in Fields(type)) field.SetValue(copy, Copy(field.GetValue(value), copies));
                return copy;
            }
            return value;
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static bool IsSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                   && type.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(type)
                   && type.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}
