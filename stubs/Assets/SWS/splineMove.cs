// Replaces the waypoint asset's SWS.splineMove: moves its object round a PathManager's waypoints.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public int startPoint;
        public float speed = 5f;

        bool moving;
        int target;
        float pauseLeft;

        public void StartMove()
        {
            target = startPoint;
            pauseLeft = 0f;
            moving = true;
        }

        /// <summary>
        /// In this stub, Pause(0) leaves the object moving. In SWS splineMove, a zero or omitted
        /// time pauses until Resume is called.
        /// </summary>
        public void Pause(float seconds)
        {
            pauseLeft = seconds;
        }

        public void Resume()
        {
            pauseLeft = 0f;
        }

        void Update()
        {
            if (!moving)
            {
                return;
            }
            if (pauseLeft > 0f)
            {
                pauseLeft -= Time.deltaTime;
                return;
            }
            Vector3 toTarget = pathContainer.transform.GetChild(target).position - transform.position;
            float step = speed * Time.deltaTime;
            if (toTarget.magnitude <= step)
            {
                transform.position += toTarget;
                target = (target + 1) % pathContainer.GetWaypointCount();
                return;
            }
            transform.position += toTarget.normalized * step;
            transform.rotation = Quaternion.LookRotation(toTarget);
        }
    }
}
