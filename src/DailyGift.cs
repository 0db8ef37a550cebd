/*
 * Shows the gift on the first run, or when more than a day has passed since the stored time, and
 * then stores the current time as the new reference.
 */
using UnityEngine;

public class DailyGift : MonoBehaviour
{
    public GameObject gift;

    void Start()
    {
        gift.SetActive(false);

        System.DateTime dateNow = System.DateTime.Now;
        System.DateTime dateLate = System.DateTime.Now;


        if (PlayerPrefs.HasKey("LastPlayTime"))
        {
            dateLate = SecureValues.GetDateLate();
        }
        else
        {
            Debug.Log("First Day");
            gift.SetActive(true);
            SecureValues.SetDateLate(dateNow.ToString());
        }


        // Requires a stored time that is not in the future and a gap above one full day. A 25-hour
        // gap (about 1.04 days) shows the gift; a 23-hour gap does not.
        if (System.DateTime.Compare(dateLate, dateNow) <= 0)
        {
            Debug.Log("dateNow > dateLate");
            if ((dateNow - dateLate).TotalDays > 1)
            {
                Debug.Log("dateNow > dateLate AND TotalDays > 1");
                gift.SetActive(true);
                SecureValues.SetDateLate(dateNow.ToString());
            }
        }
    }
}
