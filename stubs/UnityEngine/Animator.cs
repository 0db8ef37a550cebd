// Part of the plain stand-in of the Unity engine API used by the game's scripts: animators keep their parameters, play nothing.
using System;
using System.Collections.Immutable;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(string name) { this.name = name; }
    }

    public class Animator : Behaviour
    {
        ImmutableSortedDictionary<string, object> parameters = ImmutableSortedDictionary.Create<string, object>(StringComparer.Ordinal);
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        public static int StringToHash(string name)
        {
            int h = 0;
            foreach (char c in name) h = unchecked(h * 31 + c);
            return h;
        }

        public void SetBool(string name, bool value) { parameters = parameters.SetItem(name, value); }
        public void SetInteger(string name, int value) { parameters = parameters.SetItem(name, value); }
        /// <summary>
        /// Stored as a plain true that nothing ever clears, unlike Unity, where the transition that
        /// consumes a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) { parameters = parameters.SetItem(name, true); }
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public string State() => string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value));
    }
}
