/*
 * Decides one second after Start whether the robbery scene runs. It runs when quest 0 has state 1
 * and quest 2 does not. Running it shows the attackers, the victim and the stolen wheels, and
 * hides the car's own wheels. Otherwise the attackers, victim and stolen wheels are destroyed and
 * the car wheels are left as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GopnikQuest : MonoBehaviour
{
    public GameObject[] gopniki;
    public GameObject victim;

    [Space(10)]
    public GameObject[] carWheels;
    public GameObject[] stolenWheels;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);

        if (GameController2.Instance.quests.GetStateQuest(2) != 1 && GameController2.Instance.quests.GetStateQuest(0) == 1)
        {
            BeginQuest();
        }
        else
        {
            foreach (var gopnik in gopniki)
            {
                Destroy(gopnik);
            }

            Destroy(victim);

            foreach (var wheel in stolenWheels)
            {
                Destroy(wheel);
            }
        }
    }

    void BeginQuest()
    {
        foreach (var gopnik in gopniki)
        {
            gopnik.SetActive(true);
        }

        victim.SetActive(true);

        foreach (var wheel in carWheels)
        {
            wheel.SetActive(false);
        }

        foreach (var stWheel in stolenWheels)
        {
            stWheel.SetActive(true);
        }
    }
}
