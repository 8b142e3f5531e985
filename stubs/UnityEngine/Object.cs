// Stand-in for the Unity engine (UnityEngine.Object: lifetime, cloning, scene search).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string objName = string.Empty;

        public string name
        {
            get { Component c = this as Component; return (object)c != null && (object)c.go != null ? c.go.objName : objName; }
            set { Component c = this as Component; if ((object)c != null && (object)c.go != null) c.go.objName = value; else objName = value; }
        }

        public HideFlags hideFlags { get; set; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool da = Dead(a), db = Dead(b);
            return da && db;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o == null ? Dead(this) : ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // Destruction takes effect at the end of the frame (or after t scaled seconds).
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Dead(obj)) return;
            Host.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Host.time + t));
        }

        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).go : null);
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (Component c in go.comps) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, Quaternion.identity); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, position, rotation);
        }

        // Clones a GameObject (or a component's GameObject) with children and components; references
        // into the cloned hierarchy are pointed at the clones.
        static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).go;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            Host.hold++;
            try
            {
                root = CloneTree(src, null, map);
                foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
                {
                    Component from = p.Key as Component;
                    if (from == null || from is Transform) continue;
                    CopyFields(from, p.Value, from.GetType(), map);
                    Behaviour b = from as Behaviour;
                    if (b != null) ((Behaviour)p.Value).en = b.en;
                }
                root.objName = src.objName + "(Clone)";
                root.transform.position = position ?? src.transform.position;
                root.transform.rotation = position.HasValue ? rotation : src.transform.rotation;
            }
            finally { Host.hold--; }
            Host.Wake(root);
            return map[original] as Object;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.objName);
            map[src] = go;
            map[src.transform] = go.transform;
            go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
            Transform t = go.transform, s = src.transform;
            t.SetParentRaw(parent);
            t.lp = s.lp; t.lr = s.lr; t.ls = s.ls;
            foreach (Component c in src.comps)
                if (!(c is Transform)) map[c] = go.AddComponentRaw(c.GetType());
            foreach (Transform child in s.kids.ToArray()) CloneTree(child.go, t, map);
            return go;
        }

        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        /// <summary>
        /// Every instance field of the user types is copied, whatever its access or attributes, so
        /// private fields without SerializeField, NonSerialized fields, readonly fields and structs
        /// not marked Serializable all reach the clone. Unity's Instantiate carries only the fields
        /// its serializer keeps.
        /// </summary>
        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && Array.IndexOf(engineBases, t) < 0 && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object v = f.GetValue(from);
                    if (Copyable(v)) f.SetValue(to, CloneValue(v, map));
                }
        }

        // What a serialized copy carries: plain values, engine objects, arrays, lists and [Serializable] classes.
        static bool Copyable(object v)
        {
            if (v == null || v is string || v is Object || v is Array || v.GetType().IsValueType) return true;
            Type t = v.GetType();
            return (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || Plain(t);
        }

        static bool Plain(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            Array a = v as Array;
            if (a != null)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
                return na;
            }
            IList l = v as IList;
            if (l != null)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) nl.Add(CloneValue(e, map));
                return nl;
            }
            if (!Plain(v.GetType())) return v;
            object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            CopyFields(v, n, v.GetType(), map);
            return n;
        }
    }
}
