// Part of the plain stand-in of the Unity engine API used by the game's scripts: Component, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get { return go.tag; } set { go.tag = value; } }

        /// <summary>
        /// Any string is simply compared here, unlike Unity, which logs an error when the tag is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) { return go.tag == tag; }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>(bool includeInactive = false) { return go.GetComponentInParent<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledF = true;

        public bool enabled
        {
            get { return enabledF; }
            set { if (enabledF == value) return; enabledF = value; if (this is MonoBehaviour m) Host.Refresh(m); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCo(this, routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Host.Fit(this, methodName, value);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Host.StartCo(this, Host.Call(this, m, value) as IEnumerator, methodName);
        }

        public void StopCoroutine(string methodName) { Host.coroutines.ForEach(c => { if (c.owner == this && c.method == methodName) c.done = true; }); }

        public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Host.time + time)); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
        internal bool done;

        internal void Step()
        {
            frame = Host.frameCount;
            try { done = !routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); done = true; }
            // Only WaitForSeconds delays a step; anything else yielded, even a Coroutine, resumes
            // next frame, unlike Unity, where yielding a Coroutine waits until that coroutine
            // finishes.
            if (!done && routine.Current is WaitForSeconds w) until = Host.time + w.seconds;
        }
    }
}
