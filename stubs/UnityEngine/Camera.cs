// Part of the plain stand-in of the Unity engine API used by the game's scripts: Camera (no rendering).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .SelectMany(g => g.comps.OfType<Camera>()).FirstOrDefault(c => c.enabled);

        // The screen point is not used: there is no screen; the ray goes from the camera along its forward.
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position, transform.forward); }
    }
}
