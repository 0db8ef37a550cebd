/*
 * On Awake, tags each listed transform "Interactive" and moves it to layer 13.
 */
using UnityEngine;

public class InteractiveTagSetter : MonoBehaviour
{
    public Transform[] objects;
    private string gameObjectTag = "Interactive";

    void Awake()
    {
        foreach (Transform t in objects)
        {
            t.tag = gameObjectTag;
            t.gameObject.layer = 13;
        }
    }
}
