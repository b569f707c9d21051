// Stand-in for the Unity engine (not Unity's code): Behaviour, MonoBehaviour, coroutines, Time, Input,
// and EngineLoop, which has no Unity counterpart: it is what the engine's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField]
        private bool _enabled = true;

        /// <summary>
        /// Switching it on an awake, active object calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!Awoken || !gameObject.activeInHierarchy) return;
                if (value) EngineLoop.Wake(this);
                else EngineLoop.Sleep(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;

        /// <summary>
        /// Runs the routine to its first yield at once; the engine loop resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unlike Unity, which refuses to start a coroutine on an inactive GameObject and logs
            // an error, this stub has no such check and starts the routine anyway.
            var coroutine = new Coroutine { Owner = this, Routine = routine };
            EngineLoop.Step(coroutine);
            if (!coroutine.Done) EngineLoop.Coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in EngineLoop.Coroutines.Where(coroutine => coroutine.Routine == routine))
            {
                coroutine.Done = true;
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal float ResumeAt;
        internal int YieldedFrame;
        internal bool Done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        internal static float time;
    }

    public enum KeyCode
    {
        Alpha1,
        T,
        Y
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> ThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return ThisFrame.Contains(key);
        }
    }

    /// <summary>
    /// The engine's player loop: lifecycle calls, frames and coroutines. It has no Unity counterpart.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        private static int _frameCount;

        /// <summary>
        /// One frame: Start for behaviours that haven't started (children before parents), Update for
        /// active ones, then coroutines. Keys pressed for this frame are cleared after it.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            _frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.ThisFrame.UnionWith(Input.Pressed);
            Input.Pressed.Clear();

            var behaviours = GameObject.Roots.ToArray().SelectMany(root => Behaviours(root.transform)).ToArray();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.Started))
            {
                if (!behaviour.EnableCalled) continue;
                behaviour.Started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(behaviour => behaviour.Started))
            {
                if (behaviour.EnableCalled) Call(behaviour, "Update");
            }

            Coroutines.RemoveAll(coroutine => coroutine.Done);
            foreach (var coroutine in Coroutines.ToArray())
            {
                if (!coroutine.Done && coroutine.YieldedFrame < _frameCount && Time.time + 0.0001f >= coroutine.ResumeAt)
                    Step(coroutine);
            }
            Input.ThisFrame.Clear();
        }

        /// <summary>
        /// Frames of 1/60 s until that much time has passed.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame(1f / 60f);
        }

        public static void PressKey(KeyCode key)
        {
            Input.Pressed.Add(key);
        }

        /// <summary>
        /// Destroys every object, so listeners unsubscribe in OnDisable, and clears time and keys.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in GameObject.Roots.ToArray()) Object.Destroy(root);
            Coroutines.Clear();
            Input.Pressed.Clear();
            Input.ThisFrame.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            _frameCount = 0;
        }

        internal static void Step(Coroutine coroutine)
        {
            coroutine.Done = true;
            if (!coroutine.Routine.MoveNext()) return;
            coroutine.Done = false;
            // Only WaitForSeconds delays the routine. Any other yielded value, WaitForEndOfFrame
            // or a nested Coroutine included, resumes on the next frame after Update. Unity
            // instead resumes WaitForEndOfFrame at the end of the same frame and waits for a
            // yielded Coroutine to finish.
            var wait = coroutine.Routine.Current as WaitForSeconds;
            coroutine.ResumeAt = Time.time + (wait != null ? wait.Seconds : 0);
            coroutine.YieldedFrame = _frameCount;
        }

        internal static void Reconcile(GameObject gameObject, bool wasActive)
        {
            var isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive) Activate(gameObject);
            if (wasActive && !isActive) Deactivate(gameObject);
        }

        /// <summary>
        /// Awake then OnEnable for each component that has not had them, then the active children.
        /// </summary>
        internal static void Activate(GameObject gameObject)
        {
            foreach (var component in gameObject.Components.ToArray())
            {
                if (gameObject.activeInHierarchy) Wake(component);
            }
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
            }
        }

        internal static void Wake(Component component)
        {
            if (!component.Awoken)
            {
                component.Awoken = true;
                Call(component, "Awake");
            }
            var behaviour = component as Behaviour;
            if (behaviour == null || !behaviour.enabled || behaviour.EnableCalled || !component.gameObject.activeInHierarchy) return;
            behaviour.EnableCalled = true;
            Call(component, "OnEnable");
        }

        internal static void Sleep(Component component)
        {
            if (!component.EnableCalled) return;
            component.EnableCalled = false;
            Call(component, "OnDisable");
        }

        private static void Deactivate(GameObject gameObject)
        {
            foreach (var component in gameObject.Components.ToArray())
            {
                Sleep(component);
                foreach (var coroutine in Coroutines.Where(coroutine => coroutine.Owner == component)) coroutine.Done = true;
            }
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(Transform transform)
        {
            foreach (Transform child in transform)
            {
                foreach (var behaviour in Behaviours(child)) yield return behaviour;
            }
            foreach (var behaviour in transform.gameObject.Components.OfType<MonoBehaviour>().ToArray()) yield return behaviour;
        }

        /// <summary>
        /// Calls a lifecycle method found by name, public or private, the most derived one.
        /// </summary>
        private static void Call(Component component, string methodName)
        {
            var type = component.GetType();
            var key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!_methods.TryGetValue(key, out method))
            {
                for (var current = type; current != null && method == null; current = current.BaseType)
                {
                    method = current.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                _methods[key] = method;
            }
            // DoNotWrapExceptions lets an exception from a lifecycle method leave Frame and skip
            // the rest of that frame, whereas Unity logs it and goes on to the next call.
            if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
