/*
 * Traffic car moved along a spline by SWS.splineMove: each frame it spins its wheels by the spline
 * speed, and about once a second it checks its distance to the AI spawner. When too far away, it
 * deactivates and adds itself back to CreateAI's available vehicle list. Each time it is enabled
 * it gets a random body color.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour
{
    [Space(10)]
    [Header("Wheels")]
    public Vector3 wheelDirection;
    public Transform[] wheels;

    [Space(10)]
    [Header("Movement")]
    public Collider frontTrigger;
    public AudioClip horn;
    
    [Space(10)]
    [Header("Exterior")]
    public Color[] color;
    public Renderer body;

    private Transform myTransform;
    private SWS.splineMove splineMove;

    [Header("Optimizing")]
    public float clearDistance = 200f;
    private float clearTimer = 1f;
    private bool isRotate = true;

    void Start()
    {
        // The random first delay of 0 to 5 s spreads the distance checks of many cars over
        // different frames.
        clearTimer = Random.Range(0f, 5f);
        myTransform = transform;
        splineMove = GetComponent<SWS.splineMove>();
    }

    void Update()
    {
        ClearDistance();
        WheelRotate();
    }


    void ClearDistance()
    {
        clearTimer -= Time.deltaTime;
        if (clearTimer <= 0f)
        {
            // Comparing squared lengths avoids a square root: with clearDistance 200, a car 250
            // units away gives 62500 > 40000 and is pooled.
            if ((myTransform.position - GameController2.Instance.aiSpawner.position).sqrMagnitude > (clearDistance * clearDistance))
            {
                gameObject.SetActive(false);
                GameController2.Instance.aiSpawner.GetComponent<CreateAI>().availableVehicleList.Add(gameObject);
            }
            clearTimer = 1f;
        }
    }



    void WheelRotate()
    {
        if (!isRotate)
        {
            return;
        }
        for (int i = 0; i < wheels.Length; i++)
        {
            // Rotation is in degrees per frame: wheelDirection times the current spline speed.
            wheels[i].Rotate(wheelDirection * splineMove.speed);
        }
    }

    public void PauseRotateWheel()
    {
        isRotate = false;
    }

    public void ResumeRotateWheel()
    {
        isRotate = true;
    }

    void OnEnable()
    {
        // color must not be empty.
        body.material.SetColor("_CarColor", color[Random.Range(0, color.Length)]);
    }
}
