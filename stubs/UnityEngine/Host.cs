// Stand-in for the Unity engine: the host side that plays the engine's part (frame loop, scene registry).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    // Host side (stand-in only): what a host program or a test uses to drive the stand-in engine.
    public static class Host
    {
        // Host side (stand-in only): scene builders that SceneManager runs on a load.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // Host side (stand-in only): what Input.mousePosition returns.
        public static Vector3 Pointer;
        // Host side (stand-in only): project settings Unity would read from the player settings.
        public static string ProductName = DefaultProductName;
        public static string BundleIdentifier = DefaultBundleIdentifier;
        /// <summary>
        /// These sizes are fixed; in Unity the screen size comes from the actual display or window.
        /// </summary>
        public static int ScreenWidth = 1080;
        public static int ScreenHeight = 1920;
        // Host side (stand-in only): set by Application.Quit; the host ends its loop.
        public static bool QuitRequested;
        // Host side (stand-in only): the last URL given to Application.OpenURL.
        public static string LastUrl;
        // Host side (stand-in only): other stand-ins clear their statics on Reset.
        internal static event Action Resetting;

        const string DefaultProductName = "Pet Game";
        const string DefaultBundleIdentifier = "com.example.petgame";

        // Host side (stand-in only): what `make` builds is a prefab, a template outside the scene, as an asset is.
        public static GameObject Prefab(Func<GameObject> make)
        {
            makingTemplate = true;
            try { return make(); }
            finally { makingTemplate = false; }
        }

        // Host side (stand-in only): the key is down during the next frame.
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        // Host side (stand-in only): one frame.
        public static void Step(float dt = 1f / 30f)
        {
            frame++;
            Time.unscaledDeltaTime = dt;
            // Unity caps deltaTime at Time.maximumDeltaTime, a third of a second by default; here
            // a long step passes in full.
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            keysDown = keysNext;
            keysNext = new HashSet<KeyCode>();

            Component[] snap = comps.ToArray();
            foreach (Component c in snap)
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.on && !m.started && !m.destroyed) { m.started = true; Message(m, "Start"); }
            }
            Each(snap, "Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.Ready) co.Advance();
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Host.time + 1e-6 < i.due) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, 1e-4);
                MethodInfo mi = FindMethod(i.owner.GetType(), i.method, null, false);
                if (mi != null) Invoke(i.owner, mi, null);
                else Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            Each(snap, "LateUpdate");
            foreach (AsyncOperation op in asyncOps.ToArray()) op.Tick();

            // End of frame: destruction, then a pending scene load.
            Predicate<KeyValuePair<Object, double>> due = p => time + 1e-6 >= p.Value;
            List<KeyValuePair<Object, double>> dying = destroyQueue.FindAll(due);
            destroyQueue.RemoveAll(due);
            foreach (KeyValuePair<Object, double> p in dying) DestroyNow(p.Key);
            if (pendingScene != null) LoadSceneNow();
            comps.RemoveAll(c => c.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        // Host side (stand-in only): frames for that long.
        public static void Run(float seconds)
        {
            const float dt = 1f / 30f;
            for (int n = (int)Math.Ceiling(seconds / dt - 1e-4); n > 0; n--) Step(dt);
        }

        // Host side (stand-in only): drops every object and all engine state, for tests.
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.comps) c.destroyed = true;
            }
            objects.Clear(); comps.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            asyncOps.Clear(); deferredWake.Clear(); keysNext.Clear(); keysDown.Clear();
            pendingScene = null; activeScene = string.Empty; building = false; hold = 0; makingTemplate = false;
            frame = 0; time = 0;
            Time.deltaTime = 0; Time.unscaledDeltaTime = 0; Time.timeScale = 1f;
            Scenes.Clear();
            Pointer = Vector3.zero; QuitRequested = false; LastUrl = null;
            ProductName = DefaultProductName; BundleIdentifier = DefaultBundleIdentifier;
            ScreenWidth = 1080; ScreenHeight = 1920;
            persistentDataPath = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(persistentDataPath);
            PlayerPrefs.Unload();
            Resources.templates.Clear();
            LayerMask.userLayers.Clear();
            RenderTexture.active = null;
            if (Resetting != null) Resetting();
        }

        // ---- engine state (internal) ----
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        internal static readonly List<MonoBehaviour> deferredWake = new List<MonoBehaviour>();
        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static int frame, hold;
        internal static double time;
        internal static bool building, makingTemplate;
        internal static string pendingScene, activeScene = string.Empty;
        internal static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        internal sealed class Invocation { internal MonoBehaviour owner; internal string method; internal double due; internal float rate; }

        static void Each(Component[] snap, string message)
        {
            foreach (Component c in snap)
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.on && m.started && !m.destroyed) Message(m, message);
            }
        }

        // Brings every behaviour in the object's subtree in line with its active state.
        internal static void Wake(GameObject g)
        {
            if (hold > 0 || g.template) return;
            foreach (Component c in g.comps.ToArray()) c.Refresh();
            foreach (Transform k in g.transform.kids.ToArray()) Wake(k.go);
        }

        internal static void StopCoroutines(MonoBehaviour m)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)m) c.Stop();
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            GameObject g = o as GameObject;
            Component comp = o as Component;
            if ((object)g == null && (object)comp == null) { o.destroyed = true; return; }
            List<Component> all = new List<Component>();
            if ((object)g != null) Subtree(g.transform, all); else all.Add(comp);
            foreach (Component c in all)
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.on && !m.destroyed) { m.on = false; Message(m, "OnDisable"); }
            }
            foreach (Component c in all)
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.awoken && !m.destroyed) { m.awoken = false; Message(m, "OnDestroy"); }
            }
            foreach (Component c in all)
            {
                c.destroyed = true;
                c.go.destroyed |= (object)g != null;
                if (c is MonoBehaviour) { StopCoroutines((MonoBehaviour)c); invokes.RemoveAll(i => i.owner == (object)c); }
            }
            if ((object)g != null) g.transform.SetParentRaw(null); else comp.go.comps.Remove(comp);
        }

        static void Subtree(Transform t, List<Component> all)
        {
            all.AddRange(t.go.comps);
            foreach (Transform k in t.kids) Subtree(k, all);
        }

        internal static void LoadSceneNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && (object)g.transform.par == null && !g.keep) DestroyNow(g);
            activeScene = name;
            Action builder;
            // A name with no builder leaves an empty scene, because the old root objects are
            // already destroyed and activeScene already names it; Unity instead refuses a scene
            // missing from the build settings and keeps the current one.
            if (!Scenes.TryGetValue(name, out builder)) return;
            building = true;
            try { builder(); }
            finally
            {
                building = false;
                MonoBehaviour[] list = deferredWake.ToArray();
                deferredWake.Clear();
                foreach (MonoBehaviour m in list) { m.deferred = false; m.Refresh(); }
            }
        }

        // ---- messages by reflection, any visibility, most derived first ----
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static void Message(MonoBehaviour m, string name)
        {
            (Type, string) key = (m.GetType(), name);
            MethodInfo mi;
            if (!cache.TryGetValue(key, out mi)) cache[key] = mi = FindMethod(m.GetType(), name, null, false);
            if (mi == null) return;
            object r = Invoke(m, mi, null);
            if (r is IEnumerator && name == "Start") m.StartCoroutine((IEnumerator)r);
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg, bool hasArg)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (!hasArg && ps.Length == 0) return m;
                    if (hasArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                }
            return hasArg ? FindMethod(type, name, null, false) : null;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            // An exception thrown by a message escapes and ends the whole Step, while Unity logs
            // it and goes on with the other scripts.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
