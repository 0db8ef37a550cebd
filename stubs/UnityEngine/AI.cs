// Part of the plain stand-in of the Unity engine API used by the game's scripts: navigation over flat, open ground at y = 0.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Only "Walkable" maps to an area here. Unity also returns 1 and 2 for its built-in "Not
        /// Walkable" and "Jump".
        /// </summary>
        public static int GetAreaFromName(string areaName) => areaName == "Walkable" ? 0 : -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
            return Mathf.Abs(sourcePosition.y) <= maxDistance;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public bool updateRotation = true, updatePosition = true;
        public float speed = 3.5f, stoppingDistance;
        bool hasPath;
        Vector3 target;

        public bool pathPending => false;
        public float remainingDistance => ToGo.magnitude;
        public Vector3 desiredVelocity => ToGo.magnitude > stoppingDistance ? ToGo.normalized * speed : Vector3.zero;
        Vector3 ToGo => hasPath ? new Vector3(target.x - transform.position.x, 0f, target.z - transform.position.z) : Vector3.zero;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }
    }
}
