/*
 * Turns this object every frame so its forward axis points at the player's raycast object, cached
 * at Start.
 */
using UnityEngine;

public class LookOnPlayer : MonoBehaviour
{
    private Transform player;
    private Transform myTransform;

    void Start()
    {
        player = GameController2.Instance.playerRaycast.transform;
        myTransform = transform;
    }


    void Update()
    {        
        myTransform.LookAt(player);
    }
}
