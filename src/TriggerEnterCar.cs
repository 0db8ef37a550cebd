/*
 * Seat trigger of a car: using it while the driver door is open puts the player in the car and
 * gives the car's electronics and bag to the controller. Update keeps the collider enabled only
 * while that door is open.
 */
using UnityEngine;
using UnityEngine.Analytics;
using DG.Tweening;

public class TriggerEnterCar : InteractiveObject
{
    public InteractiveDoor interactiveDoor;
    public InteractiveDoor[] interactiveDoors;
    public ElectronicsInCar electronicsInCar;
    public GameObject bag;
    private Collider collider;

    void Start()
    {
        collider = GetComponent<Collider>();
    }

    public override void EventWorked()
    {
        if (interactiveDoor.open)
        {
            GameController2.Instance.playerRaycast.EnterVehicleMobile();
            GameController2.Instance.getInCarBtn.transform.root.gameObject.SetActive(false);
            GameController2.Instance.electronicsInCar = electronicsInCar;
            GameController2.Instance.foodInHome.bag = bag;
            interactiveDoor.Close();

            Analytics.CustomEvent("Player seat to car");
        }
        // The other doors close whether or not the player got in.
        foreach (InteractiveDoor id in interactiveDoors)
        {
            id.Close();
        }
    }

    public void OpenDoor()
    {
        interactiveDoor.Open();
    }

    void Update()
    {
        // When the door is neither open nor close, the collider keeps its last state.
        if (interactiveDoor.close)
        {
            if (collider.enabled)
            {
                collider.enabled = false;
            }
        }
        else if (interactiveDoor.open)
        {
            if (!collider.enabled)
            {
                collider.enabled = true;
            }
        }
    }
}
