// Replaces the standard assets' ThirdPersonCharacter: walks and turns the body by the move it is given.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
    public float speed = 1f;

    public void Move(Vector3 move, bool crouch, bool jump)
    {
        transform.position += move * (speed * Time.deltaTime);
        Vector3 heading = new Vector3(move.x, 0f, move.z);
        if (heading != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(heading);
        }
    }
}
