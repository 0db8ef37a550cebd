// Replaces the car asset's RCC_EnterExitPlayer: the player's look ray and getting into a city car.
using UnityEngine;

public class RCC_EnterExitPlayer : MonoBehaviour
{
    public float reach = 3f;

    GameObject lastHit;

    public InteractiveObject GetHitObject()
    {
        RaycastHit hit;
        if (!Physics.Raycast(transform.position, transform.forward, out hit, reach))
        {
            return null;
        }
        lastHit = hit.collider.gameObject;
        return hit.collider.GetComponentInParent<InteractiveObject>();
    }

    public void EnterVehicleMobile()
    {
        RCC_EnterExitCar car = lastHit ? lastHit.GetComponentInParent<RCC_EnterExitCar>() : null;
        if (!car)
        {
            return;
        }
        car.isPlayerIn = true;
        car.player = transform.root;
        car.player.gameObject.SetActive(false);
        car.player.SetParent(car.transform);
        car.GetComponent<RCC_CarControllerV3>().enabled = true;
    }
}
