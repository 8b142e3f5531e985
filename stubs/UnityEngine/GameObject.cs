// Stand-in for the Unity engine (UnityEngine.GameObject).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly bool template;   // a Resources.Load result: outside the scene, gets no messages
        internal bool keep;                // DontDestroyOnLoad
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            objName = name;
            template = Host.makingTemplate;
            AddComponentRaw(typeof(Transform));
            if (!template) Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)comps[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } internal set { active = value; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.par) if (!t.go.active) return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is skipped silently here, while Unity throws
            // MissingReferenceException when a destroyed object is used.
            if (active == value || destroyed) return;
            active = value;
            Host.Wake(this);
        }

        internal Component AddComponentRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (!template) Host.comps.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = AddComponentRaw(type);
            c.Refresh();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in comps) if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            list.AddRange(t.go.GetComponents<T>());
            foreach (Transform k in t.kids) Collect(k, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; (object)t != null; t = t.par)
            {
                T c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // Finds an active object by name or by a "a/b/c" path (a leading "/" means from a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (GameObject go in Host.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                for (; i >= 0 && parts[i].Length > 0; i--, t = t.par)
                    if ((object)t == null || t.go.objName != parts[i]) break;
                if (i >= 0 && parts[i].Length > 0) continue;
                if (rooted && (object)t != null) continue;
                return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined just finds nothing and gives null here, while Unity throws for
        /// it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }

        // Calls the named method on every behaviour of this object, at any visibility; no receiver is fine.
        public void SendMessage(string methodName) { Send(methodName, null, false); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

        /// <summary>
        /// Unity's default RequireReceiver option logs an error when no behaviour has the method;
        /// this stub stays silent.
        /// </summary>
        void Send(string methodName, object value, bool hasArg)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in comps.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Host.FindMethod(c.GetType(), methodName, hasArg ? value : null, hasArg);
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
                Host.Invoke(c, m, args);
            }
        }
    }
}
