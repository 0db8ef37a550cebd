/*
 * Hunger value kept between 0 and maxHunger, draining at speedHunger per second. At 0.1 per
 * second, a full 100 lasts 1000 seconds. Draining stops at 0, logs one event, and resumes only
 * after Add raises the value.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public float hunger = 100;
    public float maxHunger = 100;
    public float speedHunger = 0.1f;

    public void Add(float nutritionalValue)
    {
        hunger += nutritionalValue;
        hunger = Mathf.Clamp(hunger, 0, maxHunger);
    }

    void Update()
    {
        if (hunger == 0) return;

        hunger -= Time.deltaTime * speedHunger;

        if (hunger <= 0)
        {
            hunger = 0;

            UnityEngine.Analytics.Analytics.CustomEvent("Hunger = 0");
        }
    }
}
