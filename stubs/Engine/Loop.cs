// Stands in for the Unity engine: the frame loop (Awake, Start, Update, coroutines, Invoke,
// Destroy), Time and scene loading. The host runs one frame per Engine.Step().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object target, double time)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<Action> endOfFrame = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        // While set, new objects don't wake: a scene or a clone is still being put together.
        internal static bool loading;
        internal static double time;
        static string pendingScene;

        /// <summary>
        /// Set by Application.Quit; the host stops running frames.
        /// </summary>
        public static bool quit;

        internal static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                // An unregistered name throws here at once; Unity logs an error instead and loads
                // nothing.
                throw new ArgumentException("Scene '" + name + "' is not registered");
            }
            pendingScene = name;
        }

        /// <summary>
        /// Runs one frame: a pending scene load, Start, Update, Invoke timers, coroutines, end of
        /// frame, then the destroys that are due.
        /// </summary>
        public static void Step()
        {
            if (pendingScene != null)
            {
                BuildScene(pendingScene);
            }
            Time.frameCount++;
            time += Time.deltaTime;
            Input.NextFrame();
            MonoBehaviour[] running = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in running)
            {
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            // Only Update runs each frame; Unity also calls FixedUpdate and LateUpdate, which this
            // loop never calls.
            foreach (MonoBehaviour behaviour in running)
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Call(behaviour, "Update", null);
                }
            }
            foreach (var invoke in invokes.Where(i => i.time <= time).ToArray())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.destroyed)
                {
                    Call(invoke.owner, invoke.method, null);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (Alive(coroutine) && coroutine.Ready())
                {
                    Advance(coroutine);
                }
            }
            foreach (Coroutine coroutine in coroutines.Where(c => c.current is WaitForEndOfFrame).ToArray())
            {
                if (Alive(coroutine))
                {
                    Advance(coroutine);
                }
            }
            foreach (Action action in endOfFrame.ToArray())
            {
                endOfFrame.Remove(action);
                action();
            }
            foreach (var entry in destroyQueue.Where(d => d.time <= time).ToArray())
            {
                destroyQueue.Remove(entry);
                DestroyNow(entry.target);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static bool Alive(Coroutine coroutine)
        {
            if (!coroutine.done && !coroutine.owner.gameObject.activeInHierarchy)
            {
                coroutine.done = true;
            }
            return !coroutine.done;
        }

        internal static void Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            coroutine.current = coroutine.routine.Current;
            coroutine.frame = Time.frameCount;
            if (coroutine.current is WaitForSeconds wait)
            {
                coroutine.resumeAt = time + wait.seconds - 1e-6;
            }
        }

        /// <summary>
        /// Wakes the scripts of an object and its children that are active in the hierarchy and
        /// have not woken yet.
        /// </summary>
        internal static void Wake(GameObject root)
        {
            if (!root.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in root.components.OfType<MonoBehaviour>().ToArray())
            {
                Awaken(behaviour);
            }
            foreach (Transform child in root.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// An object that became active wakes; one that became inactive stops its coroutines.
        /// </summary>
        internal static void ActivityChanged(GameObject obj)
        {
            if (loading)
            {
                return;
            }
            // Activation calls Awake at most once; Unity also calls OnEnable on each activation
            // and OnDisable on deactivation, and neither is called here.
            if (obj.activeInHierarchy)
            {
                Wake(obj);
            }
            else
            {
                foreach (Coroutine coroutine in coroutines)
                {
                    Alive(coroutine);
                }
            }
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object argument)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            // No OnDisable or OnDestroy is called on the scripts being destroyed, while Unity
            // calls both.
            target.destroyed = true;
            if (target is GameObject obj)
            {
                foreach (Transform child in obj.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                obj.transform.parent?.children.Remove(obj.transform);
                objects.Remove(obj);
                foreach (Component component in obj.components)
                {
                    component.destroyed = true;
                }
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            behaviours.RemoveAll(b => b.destroyed);
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner.destroyed))
            {
                coroutine.done = true;
            }
        }

        /// <summary>
        /// Destroys every object of the loaded scene, builds the named one with its registered
        /// builder, then wakes its active objects in the order their scripts were added.
        /// </summary>
        static void BuildScene(string name)
        {
            pendingScene = null;
            foreach (GameObject obj in objects.Where(o => o.transform.parent == null).ToArray())
            {
                DestroyNow(obj);
            }
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            endOfFrame.Clear();
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Awaken(behaviour);
            }
        }

        static void Awaken(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }

        /// <summary>
        /// One frame lasts 1 / Application.targetFrameRate seconds, 1/60 until it is set.
        /// </summary>
        public static float deltaTime
        {
            // Unity measures deltaTime from the real length of the last frame; here every frame
            // lasts exactly the same, so game time depends only on how many frames ran.
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
        }

        public static float time
        {
            get { return (float)Engine.time; }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object current;
        internal int frame;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// Whether what the coroutine last yielded lets it go on in this frame.
        /// </summary>
        internal bool Ready()
        {
            if (current is WaitForEndOfFrame || Time.frameCount <= frame)
            {
                return false;
            }
            if (current is WaitForSeconds)
            {
                return Engine.time >= resumeAt;
            }
            return !(current is Coroutine inner) || inner.done;
        }
    }
}
