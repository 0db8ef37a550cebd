// Part of the plain stand-in of the Unity engine API used by the game's scripts: Object (Instantiate, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objName = "";

        public string name
        {
            get { return this is Component c && c.go != null ? c.go.name : objName; }
            set { if (this is Component c && c.go != null) c.go.name = value; else objName = value; }
        }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation); }

        static Object Clone(Object original, Vector3 pos, Quaternion rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var comps = new List<Component>();
            var made = new List<GameObject>();
            GameObject root = Copy(src, null, map, comps, made);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = pos;
            root.transform.localRotation = rot;
            foreach (Component c in comps) CopyFields(c, map[c], map);
            foreach (GameObject g in made)
                foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray()) Host.Refresh(m);
            return (Object)map[original];
        }

        static GameObject Copy(GameObject s, Transform parent, Dictionary<object, object> map, List<Component> comps, List<GameObject> made)
        {
            var g = new GameObject(s.name, s.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            g.tag = s.tag;
            g.layer = s.layer;
            g.activeSelfF = s.activeSelfF;
            made.Add(g);
            map[s] = g;
            foreach (Component c in s.comps)
            {
                Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) { n.go = g; g.comps.Add(n); }
                map[c] = n;
                comps.Add(c);
            }
            Transform t = g.transform, st = s.transform;
            t.parentT = parent;
            parent?.children.Add(t);
            t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
            foreach (Transform ch in st.children) Copy(ch.go, t, map, comps, made);
            return g;
        }

        /// <summary>
        /// Every instance field of the script types is copied, private and non-serialized ones too,
        /// and Remap shares references to other types instead of copying them. Unity's Instantiate
        /// copies only serialized fields and leaves the rest as a new instance has them.
        /// </summary>
        static void CopyFields(object s, object d, Dictionary<object, object> map)
        {
            for (Type t = s.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(d, Remap(f.GetValue(s), map));
            }
        }

        // References into the copied tree point at the copies; arrays, lists and serializable classes are copied too.
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is Object) return v;
            Type t = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v) l.Add(Remap(x, map));
                return l;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object o = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = o;
                CopyFields(v, o, map);
                return o;
            }
            return v;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Host.destroys.Add((obj, Host.time + t));
        }

        public static void DestroyImmediate(Object obj) { Host.Kill(obj, true); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            // For an object under a parent this stub keeps that object's root. Unity only keeps
            // root objects and warns otherwise.
            if (g) g.transform.root.go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject>() gives an empty
            // array here, while Unity returns the active GameObjects.
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().ToArray();
        }
    }
}
