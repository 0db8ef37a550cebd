using UnityEngine;

public class Rotatefan : MonoBehaviour
{
    private Transform myTransform;
    public float speed = 5;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns speed degrees about Z each frame, so spin follows frame rate.
        myTransform.Rotate(0, 0, speed);
    }
}
