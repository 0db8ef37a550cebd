/*
 * Plays the object's own 3D sound when used and, when an AchiveEvent of type Toilet sits on the
 * same object, grants that achievement three seconds later.
 */
using UnityEngine;
using System.Collections;

public class InteractiveRing : InteractiveObject
{
    public override void EventWorked()
    {
        PlaySound3D();
        if (GetComponent<AchiveEvent>() && GetComponent<AchiveEvent>().achiveType == AchiveType.Toilet)
        {
            StartCoroutine(GetAchiveToilet(3));
        }
    }

    IEnumerator GetAchiveToilet(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameController2.Instance.achives.GetAchive(GetComponent<AchiveEvent>().achiveType);
    }

}
