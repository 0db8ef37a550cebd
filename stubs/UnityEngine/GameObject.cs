// Part of the plain stand-in of the Unity engine API used by the game's scripts: GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeSelfF = true, kept;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfF;
        public bool activeInHierarchy => !destroyed && activeSelfF && (transform.parentT == null || transform.parentT.go.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.go = this;
            comps.Add(t);
            Host.objects.Add(this);
            foreach (Type c in components) if (!typeof(Transform).IsAssignableFrom(c)) AddComponent(c);
        }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.Is(name)); }

        /// <summary>
        /// A tag nobody defined just finds nothing here and gives null, unlike Unity, which throws
        /// a UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

        internal bool Is(string path)
        {
            Transform t = transform;
            string[] parts = path.Trim('/').Split('/');
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parentT)
                if (t == null || t.go.name != parts[i]) return false;
            return !path.StartsWith("/") || t == null;
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform c in transform.children.ToArray())
                foreach (GameObject g in c.go.Tree()) yield return g;
        }

        public void SetActive(bool value)
        {
            // On a destroyed object the call silently does nothing here, unlike Unity, which
            // throws MissingReferenceException.
            if (activeSelfF == value || destroyed) return;
            activeSelfF = value;
            Changed();
        }

        // Called when activeInHierarchy may have changed: scripts of the tree get Awake/OnEnable/OnDisable as due.
        internal void Changed()
        {
            foreach (GameObject g in Tree().ToList())
            {
                if (!g.activeInHierarchy) Host.coroutines.ForEach(c => { if (c.owner.go == g) c.done = true; });
                foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray()) Host.Refresh(m);
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour m) Host.Refresh(m);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return comps.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transform; t != null; t = t.parentT)
                if (includeInactive || t.go.activeInHierarchy)
                    foreach (T c in t.go.comps.OfType<T>()) return c;
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool got = false;
            if (activeInHierarchy)
                foreach (MonoBehaviour m in comps.OfType<MonoBehaviour>().ToArray()) got |= Host.Send(m, methodName, value);
            if (!got) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
