/*
 * Moves obj to this object's position and rotation once, at Start.
 */
using UnityEngine;

public class TransformPositionAtStart : MonoBehaviour
{
    public Transform obj;

    void Start()
    {
        obj.SetPositionAndRotation(transform.position, transform.rotation);
    }

    void Update()
    {
    }
}
