// Part of the plain stand-in of the Unity engine API used by the game's scripts: web requests, done at once, nothing sent.
namespace UnityEngine
{
    public class WWW
    {
        public string error { get; }

        public WWW(string url) { error = Host.NetworkReachable ? null : "no network"; }
    }
}
