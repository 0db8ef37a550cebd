// Part of the plain stand-in of the Unity engine API used by the game's scripts: Debug and Analytics, written to the host's log.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Host.Log("log: " + message); }
        public static void LogError(object message) { Host.Log("error: " + message); }
        public static void LogException(Exception exception) { Host.Log("error: " + exception.GetType().Name + ": " + exception.Message); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) { Host.Log("analytics: " + customEventName); }
    }
}
