/*
 * When the player on foot enters, and the Bouncer is inactive or its help marker is showing, the
 * attacker taunts, the Bouncer is activated and the help marker moves from the place to the
 * Bouncer. When the Bouncer's own collider enters instead, the first attacker in the quest's list
 * gets its Death flag set.
 */
using UnityEngine;

public class GopnikTrigger : MonoBehaviour {

    public Animator anim;
    public GameObject Bouncer;

    public GameObject helpCylinderPlace;
    public GameObject helpCylinderBouncer;

    string playerFpsTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(playerFpsTag) && (!Bouncer.activeSelf || helpCylinderBouncer.activeSelf))
        {
            anim.SetTrigger("Taunt");
            Bouncer.SetActive(true);
            helpCylinderPlace.SetActive(false);
            helpCylinderBouncer.SetActive(true);
        }
        else if (other == Bouncer.GetComponent<Collider>())
        {
            Bouncer.GetComponent<Bouncer>().gopnikQuest.gopniki[0].GetComponent<Animator>().SetBool("Death", true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(playerFpsTag))
        {
            anim.SetBool("Taunt", false);
        }
    }

}
