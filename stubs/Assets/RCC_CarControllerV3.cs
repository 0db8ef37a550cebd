// Replaces the car asset's RCC_CarControllerV3: drives its car from the Vertical and Horizontal axes.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed = 20f;
    public float turnRate = 90f;

    void Update()
    {
        float throttle = Input.GetAxis("Vertical");
        transform.position += transform.forward * (throttle * speed * Time.deltaTime);
        transform.Rotate(Vector3.up * (Input.GetAxis("Horizontal") * throttle * turnRate * Time.deltaTime));
    }
}
