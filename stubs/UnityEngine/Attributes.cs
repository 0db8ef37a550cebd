// Part of the plain stand-in of the Unity engine API used by the game's scripts: inspector attributes (markers only) and SystemLanguage.
using System;

namespace UnityEngine
{
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class MultilineAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public enum SystemLanguage { English, Russian }
}
