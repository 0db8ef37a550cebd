/*
 * Shows a large picture for an AchiveType with a ring sound and an analytics event, then after 2.1
 * seconds hides it and copies the picture into that type's small frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class Achives : MonoBehaviour
{
    public Sprite[] pics;
    public AudioClip ringClip;
    public Image bigFrame;
    public Image[] smallFrames;

    public void GetAchive(AchiveType achiveType)
    {
        // Both arrays are indexed by enum value minus one; a small frame already showing its
        // picture means it was shown before, so nothing repeats.
        if (smallFrames[(int)achiveType - 1].sprite == pics[(int)achiveType - 1])
        {
            return;
        }
        bigFrame.gameObject.SetActive(true);
        bigFrame.sprite = pics[(int)achiveType - 1];
        GameController2.Instance.playerRaycast.GetComponent<AudioSource>().clip = ringClip;
        GameController2.Instance.playerRaycast.GetComponent<AudioSource>().Play();
        StartCoroutine(ShowSmallPic(achiveType));
        Analytics.CustomEvent("Get Achive " + achiveType.ToString());
    }

    IEnumerator ShowSmallPic(AchiveType achiveType)
    {
        yield return new WaitForSeconds(2.1f);
        bigFrame.gameObject.SetActive(false);
        // Setting this sprite is what makes later calls return early.
        smallFrames[(int)achiveType - 1].sprite = pics[(int)achiveType - 1];
    }
}
