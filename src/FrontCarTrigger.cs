/*
 * Trigger volume at the front of a traffic car. It halts the car's spline movement and wheel spin
 * while the player on foot, the player's car or another traffic vehicle is inside, and resumes
 * once all have left. Each blocking entry also attempts a horn, limited by a 5-second cooldown
 * that Update counts down.
 */
using UnityEngine;

public class FrontCarTrigger : MonoBehaviour
{
    SWS.splineMove splineMove;
    TrafficCar trafficCar;

    /// <summary>
    /// Flags for the player and the player's car, a count of the traffic cars inside.
    /// </summary>
    bool isPlayerFps, isPlayerCar;
    /// <summary>
    /// Enter minus exit events for traffic-vehicle colliders, so several cars can be tracked at
    /// once.
    /// </summary>
    int trafficCars;
    float delay;

    string playerFpsTag = "PlayerFPS";
    string playerTag = "Player";
    string vehicleColliderTag = "VehicleCollider";

    void Start()
    {
        splineMove = transform.GetComponentInParent<SWS.splineMove>();
        trafficCar = transform.GetComponentInParent<TrafficCar>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(playerFpsTag))
        {
            isPlayerFps = true;
        }
        else if (other.gameObject.CompareTag(playerTag))
        {
            isPlayerCar = true;
        }
        else if (other.gameObject.CompareTag(vehicleColliderTag))
        {
            trafficCars++;
        }

        // Runs after any entry, including untagged ones, so the car is paused again and honks
        // while something is still inside.
        if (isPlayerFps || isPlayerCar || trafficCars > 0)
        {
            splineMove.Pause(600);
            trafficCar.PauseRotateWheel();
            Horn();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag(playerFpsTag))
        {
            isPlayerFps = false;
        }
        else if (other.gameObject.CompareTag(playerTag))
        {
            isPlayerCar = false;
        }
        else if (other.gameObject.CompareTag(vehicleColliderTag))
        {
            trafficCars--;
        }

        // The car resumes only when all three kinds are gone.
        if (!isPlayerFps && !isPlayerCar && trafficCars == 0)
        {
            splineMove.Resume();
            trafficCar.ResumeRotateWheel();
        }
    }

    /// <summary>
    /// Adds an AudioSource on first use and reuses it afterwards. The horn plays only when that
    /// source is silent and the cooldown has reached 0.
    /// </summary>
    void Horn()
    {
        AudioSource audioSource = null;

        if (!GetComponent<AudioSource>())
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        else
        {
            audioSource = GetComponent<AudioSource>();
        }

        if (!audioSource.isPlaying && delay == 0)
        {
            audioSource.clip = trafficCar.horn;
            audioSource.volume = 0.3f;
            audioSource.spatialBlend = 1;
            audioSource.playOnAwake = false;
            audioSource.Play();

            delay = 5f;
        }
    }

    void Update()
    {
        if (delay == 0) return;

        delay -= Time.deltaTime;

        // Clamping to exactly 0 makes the equality checks work. For example, 0.01 minus a frame of
        // 0.016 would leave -0.006 and would never equal 0.
        if (delay <= 0)
        {
            delay = 0;
        }
    }
}
