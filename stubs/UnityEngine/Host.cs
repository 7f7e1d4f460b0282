// Stand-in for the Unity player's frame loop, for the host (the example or a test) to drive:
// level builders, frames, taps, touches, keys and what the game asked of the device.
// Unity itself cannot be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingLevel;
        internal static int frame;

        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        public static int ExceptionCount;

        public static void RegisterLevel(string name, Action build) => levels[name] = build;

        // Taps, touches, keys and tilt, as the device would give them.
        internal static Vector2? tap;
        internal static readonly List<Vector2> held = new List<Vector2>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static void Tap(float x, float y) => tap = new Vector2(x, y);
        public static void Hold(float x, float y) => held.Add(new Vector2(x, y));
        public static void Release() => held.Clear();
        public static void SetAxis(string axis, float value) => axes[axis] = value;
        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        public static IReadOnlyList<Drawing> Drawn => GUI.drawn;
        public static T Find<T>() where T : Component => FindAll<T>().FirstOrDefault();
        public static IEnumerable<T> FindAll<T>() where T : Component => components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy);

        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values.OrderBy(p => p.Key);

        // Forgets every object, pref, input and record, for a fresh start.
        public static void Reset(RuntimePlatform platform)
        {
            foreach (GameObject g in objects.ToList()) g.DestroyTree();
            objects.Clear(); components.Clear(); coroutines.Clear(); OpenedUrls.Clear(); GUI.drawn.Clear();
            PlayerPrefs.values.Clear(); axes.Clear(); held.Clear();
            tap = null; pendingLevel = null; QuitRequested = false; ExceptionCount = 0;
            Application.platform = platform; Application.loadedLevelName = null;
            Input.acceleration = Vector3.zero; AudioListener.pause = false;
            Time.timeScale = 1; Time.time = Time.timeSinceLevelLoad = 0;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            AndroidDevice.Reset();
        }

        public static void LoadLevel(string name)
        {
            Application.LoadLevel(name);
            LoadPending();
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step();
        }

        public static void Step()
        {
            frame++;
            // Each frame advances a fixed 1/30 second times timeScale, unlike Unity, where
            // deltaTime follows the real elapsed time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Input.touches = held.Concat(Application.platform == RuntimePlatform.Android && tap.HasValue ? new[] { tap.Value } : new Vector2[0])
                .Select(p => new Touch { position = new Vector2(p.x, Screen.height - p.y) }).ToArray();

            foreach (Component c in Live()) if (!c.started && c.awoken && IsEnabled(c)) { c.started = true; Send(c, "Start"); }
            // FixedUpdate and physics run once per frame with the frame's deltaTime and not at all
            // at timeScale 0, unlike Unity, which runs them on its fixed timestep, zero or more
            // times a frame.
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            SendAll("Update");
            RunCoroutines();
            SendAll("LateUpdate");
            GUI.Begin(tap);
            SendAll("OnGUI");
            tap = null;
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            string name = pendingLevel;
            if (!levels.TryGetValue(name, out Action build)) throw new InvalidOperationException("No level named " + name);
            foreach (GameObject g in objects.Where(g => !g.keptOnLoad && g.transform.parent == null).ToList()) g.DestroyTree();
            components.RemoveAll(c => c.destroyed);
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevelName = name;
            build();
            pendingLevel = null;
        }

        static List<Component> Live() => components.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
        static bool IsEnabled(Component c) => !(c is Behaviour b) || b.enabled;

        static void SendAll(string message)
        {
            foreach (Component c in Live())
                if (c.started && IsEnabled(c) && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, message);
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            var key = (c.GetType(), message + args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        internal static void Log(Exception e)
        {
            ExceptionCount++;
            Console.Error.WriteLine(e);
        }

        internal static void Activate(GameObject g)
        {
            foreach (Component c in g.components.ToList()) Wake(c);
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components) Disable(c);
            foreach (Transform child in g.transform.children)
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            coroutines.RemoveAll(r => r.owner.gameObject == g);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (IsEnabled(c) && !c.destroyed) Enable(c);
        }

        internal static void Enable(Component c)
        {
            if (c.enabledSent) return;
            c.enabledSent = true;
            Send(c, "OnEnable");
        }

        internal static void Disable(Component c)
        {
            if (!c.enabledSent) return;
            c.enabledSent = false;
            Send(c, "OnDisable");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            bool done;
            try { done = !co.routine.MoveNext(); }
            catch (Exception e) { done = true; Log(e); }
            co.frame = frame;
            if (done) { coroutines.Remove(co); return; }
            // Only WaitForSeconds delays a coroutine; any other yielded value resumes it in the
            // next frame, unlike Unity, where yielding another coroutine waits until that one
            // finishes.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.frame == frame || Time.time < co.resumeAt - 1e-5f) continue;
                Resume(co);
            }
        }
    }
}
