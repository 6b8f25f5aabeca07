// The host control of the engine stand-in (shared/STANDIN.md): plays Unity's player loop and the
// device's part. A test or the example creates objects, steps frames, presses keys, taps the
// screen, enters triggers and reads what the scripts drew, sent to the device or logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public record Drawing(string Kind, Rect Rect, string Text, Texture Texture);

    public static class Host
    {
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        public static readonly List<string> NativeCalls = new List<string>();
        public static readonly List<string> AnalyticsEvents = new List<string>();
        public static bool QuitRequested;
        public static string[] BuildScenes = new string[0];

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Behaviour> Behaviours = new List<Behaviour>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<Timer> Invokes = new List<Timer>();
        internal static readonly List<UnityEngine.Object> PendingDestroy = new List<UnityEngine.Object>();
        internal static readonly List<AsyncOperation> Loads = new List<AsyncOperation>();
        internal static readonly List<Action> Answers = new List<Action>();
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        internal static Vector2? TapPoint;
        internal static Scene? PendingScene;
        internal static double ScaledTime;
        internal static int Ggtp;
        private static double unscaledTime;
        private static int frameCount;

        /// <summary>One frame, in the order of shared/STANDIN.md.</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            Drawn.Clear();
            frameCount++;
            unscaledTime += dt;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            ScaledTime += Time.deltaTime;
            var answers = Answers.ToList();
            Answers.Clear();
            answers.ForEach(answer => answer());
            foreach (var behaviour in Behaviours.ToList().Where(b => Live(b) && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours.ToList().Where(b => Live(b) && b.started)) Send(behaviour, "Update");
            foreach (var timer in Invokes.ToList().Where(t => ScaledTime >= t.Due - 1e-6))
            {
                Invokes.Remove(timer);
                if (!timer.Owner.destroyed) Send(timer.Owner, timer.Method);
            }
            foreach (var routine in Routines.ToList().Where(r => Routines.Contains(r) && r.IsDue())) routine.Step();
            foreach (var behaviour in Behaviours.ToList().Where(b => Live(b) && b.started)) Send(behaviour, "OnGUI");
            while (PendingDestroy.Count > 0)
            {
                var target = PendingDestroy[0];
                PendingDestroy.RemoveAt(0);
                DestroyNow(target);
            }
            var load = Loads.FirstOrDefault(l => l.allowSceneActivation);
            if (load != null) PendingScene = SceneAt(load.buildIndex);
            if (PendingScene is Scene scene) LoadNow(scene);
            Keys.Clear();
            TapPoint = null;
        }

        public static void Run(float seconds)
        {
            var end = unscaledTime + seconds - 1e-6;
            while (unscaledTime < end) Frame();
        }

        public static void Press(KeyCode key) => Keys.Add(key);

        public static void Tap(float x, float y) => TapPoint = new Vector2(x, y);

        /// <summary>Makes the given build index the active scene in place, as a level opened on its own.</summary>
        public static void SetScene(int buildIndex) => SceneManager.active = SceneAt(buildIndex);

        public static void Reset()
        {
            foreach (var go in Objects.ToList()) DestroyNow(go);
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            ScaledTime = unscaledTime = 0;
            Keys.Clear();
            TapPoint = null;
            Drawn.Clear();
            NativeCalls.Clear();
            AnalyticsEvents.Clear();
            QuitRequested = false;
            QualitySettings.level = 0;
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            Screen.width = 1920;
            Screen.height = 1080;
            BuildScenes = new string[0];
            SceneManager.active = SceneAt(0);
            PendingScene = null;
            Loads.Clear();
            Answers.Clear();
            Routines.Clear();
            Invokes.Clear();
            PendingDestroy.Clear();
            Ggtp = 0;
            Language.SwitchLanguage("EN");
        }

        internal static Scene SceneAt(int buildIndex) => new Scene
        {
            buildIndex = buildIndex,
            name = buildIndex >= 0 && buildIndex < BuildScenes.Length ? BuildScenes[buildIndex] : string.Empty
        };

        /// <summary>The activity's UnitySendMessage: to every active object with such a method.</summary>
        internal static void Answer(string method, object value) => Answers.Add(() =>
        {
            // Unlike UnitySendMessage, which names one GameObject, this goes to every object
            // active when the queued answer runs, and only during the next Frame call rather than
            // at once.
            foreach (var go in Objects.Where(o => o.activeInHierarchy).ToList()) go.SendMessage(method, value);
        });

        private static void LoadNow(Scene scene)
        {
            PendingScene = null;
            Loads.Clear();
            foreach (var go in Objects.Where(o => !o.transform.Root().gameObject.kept).ToList()) DestroyNow(go);
            SceneManager.active = scene;
            SceneManager.RaiseLoaded(scene);
        }

        private static bool Live(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed) Send(behaviour, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<Behaviour>().ToList()) Wake(behaviour);
            foreach (var child in go.transform.children.ToList().Where(c => c.gameObject.activeSelf)) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<Behaviour>().ToList())
            {
                if (behaviour.awoken && behaviour.enabled) Send(behaviour, "OnDisable");
                Routines.RemoveAll(r => r.Owner == behaviour);
            }
            foreach (var child in go.transform.children.ToList().Where(c => c.gameObject.activeSelf)) Deactivate(child.gameObject);
        }

        private static void DestroyNow(UnityEngine.Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                go.transform.parent?.children.Remove(go.transform);
                Remove(go);
            }
            else if (target is Component component && !(component is Transform))
            {
                if (component is Behaviour b && Live(b)) Send(b, "OnDisable");
                Forget(component);
                component.gameObject.components.Remove(component);
            }
        }

        private static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            foreach (var component in go.components.ToList()) Forget(component);
            go.destroyed = true;
            Objects.Remove(go);
        }

        private static void Forget(Component component)
        {
            component.destroyed = true;
            if (component is Behaviour behaviour)
            {
                Behaviours.Remove(behaviour);
                Routines.RemoveAll(r => r.Owner == behaviour);
                Invokes.RemoveAll(t => t.Owner == behaviour);
            }
        }

        private static readonly Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (Methods.TryGetValue((type, name, parameters), out var known)) return known;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                if (method != null) return Methods[(type, name, parameters)] = method;
            }
            return Methods[(type, name, parameters)] = null;
        }

        /// <summary>Calls a message on a behaviour; an exception is logged, as Unity's console would.</summary>
        internal static void Send(Behaviour behaviour, string name, object value = null, bool withArgument = false)
        {
            var method = withArgument ? FindMethod(behaviour.GetType(), name, 1) : null;
            var args = method != null ? new[] { value } : null;
            method ??= FindMethod(behaviour.GetType(), name, 0);
            if (method == null) return;
            try
            {
                var result = method.Invoke(behaviour, args);
                if (result is IEnumerator routine && behaviour is MonoBehaviour mono) mono.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{behaviour.GetType().Name}.{name}: {e.InnerException}");
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            var routine = new Routine(owner, body, name);
            Routines.Add(routine);
            routine.Step();
            // The returned Coroutine is a new empty object that is not linked to the routine,
            // unlike Unity's handle, which refers to the running coroutine.
            return new Coroutine();
        }

        internal record Timer(Behaviour Owner, string Method, double Due);

        internal class Routine
        {
            private readonly IEnumerator body;
            private int yieldFrame;
            private double due;

            public Routine(MonoBehaviour owner, IEnumerator body, string name)
            {
                Owner = owner;
                this.body = body;
                Name = name;
            }

            public MonoBehaviour Owner { get; }

            public string Name { get; }

            public bool IsDue() => frameCount > yieldFrame && (due < 0 || (Time.timeScale != 0 && ScaledTime >= due - 1e-6));

            public void Step()
            {
                bool more;
                try
                {
                    more = body.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"{Owner.GetType().Name} coroutine: {e}");
                    more = false;
                }
                if (!more)
                {
                    Routines.Remove(this);
                    return;
                }
                yieldFrame = frameCount;
                // Any yielded value except WaitForSeconds, including a nested IEnumerator, a
                // Coroutine or an AsyncOperation, resumes the routine on the next frame here;
                // Unity waits for the nested coroutine to end or the operation to finish.
                due = body.Current is WaitForSeconds wait ? ScaledTime + wait.seconds : -1;
            }
        }
    }
}
