// Replaces the waypoint asset's SWS.PathManager: a looped path whose waypoints are its child transforms.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public int GetWaypointCount()
        {
            return transform.childCount;
        }
    }
}
