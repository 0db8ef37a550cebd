/*
 * Reacts once when the Bouncer's collider enters: with punch set, it punches and moves the Bouncer
 * to its second waypoint; otherwise it kicks. Trigger messages still reach a disabled component,
 * so clearing enabled acts as the one-shot guard. The coroutines keep running after the component
 * is disabled. They play this attacker's death animation, reset the Bouncer's attack flag, and
 * turn off the collider one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GopnikTrigger0 : MonoBehaviour
{
    public Animator anim;
    public GameObject Bouncer;
    public Collider collider;

    public bool punch = true;

    string playerFpsTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (enabled && other == Bouncer.GetComponent<Collider>())
        {
            if (punch)
            {
                Bouncer.GetComponent<Animator>().SetBool("Punch", true);
                StartCoroutine(DisablePunch());
                Bouncer.GetComponent<Bouncer>().SetWaypoint2();
                enabled = false;
            }
            else
            {
                Bouncer.GetComponent<Animator>().SetBool("Kick", true);
                StartCoroutine(DisableKick());
                enabled = false;
            }
        }
    }

    /// <summary>
    /// Punch: death after 0.5 s. Kick: death after 1 s. In both cases the collider goes off 1 s
    /// after the death animation starts.
    /// </summary>
    IEnumerator DisablePunch()
    {
        yield return new WaitForSeconds(0.5f);
        anim.SetTrigger("Death2");
        Bouncer.GetComponent<Animator>().SetBool("Punch", false);
        yield return new WaitForSeconds(1f);
        collider.enabled = false;
    }

    IEnumerator DisableKick()
    {
        yield return new WaitForSeconds(1f);
        anim.SetTrigger("Death");
        Bouncer.GetComponent<Animator>().SetBool("Kick", false);
        yield return new WaitForSeconds(1f);
        collider.enabled = false;
    }
}
