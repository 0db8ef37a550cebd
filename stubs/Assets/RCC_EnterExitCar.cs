// Replaces the car asset's RCC_EnterExitCar: a city car the player sits in and gets out of.
using UnityEngine;

public class RCC_EnterExitCar : MonoBehaviour
{
    public bool isPlayerIn;
    public Transform player;

    public void ExitVehicleMobile()
    {
        player.SetParent(null);
        player.position = transform.position + transform.right * 2f;
        player.gameObject.SetActive(true);
        isPlayerIn = false;
        GetComponent<RCC_CarControllerV3>().enabled = false;
    }
}
