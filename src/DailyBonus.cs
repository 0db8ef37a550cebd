/*
 * One second after start, decides whether to show the daily gift dialog, using a time stored in
 * PlayerPrefs. A first run records the time and shows a doubled gift only if money is zero. Later
 * runs show the gift once more than a day has passed since the stored time, which is rewritten
 * only when the gift is shown. Tapping the gift runs ShowGift once, which pays out and closes the
 * dialog.
 */
using UnityEngine.UI;
using System;
using System.Collections;
using UnityEngine;

public class DailyBonus : MonoBehaviour
{
    public GameObject dailyBonusDialog;
	
	public GameObject dailyBonusBtn;
	public GameObject dailyBonusAmount;
	bool giftTaked;

	public Sprite imgBox;
	public Sprite imgMoney;

	public int rewardAmount;
	GameController gameCtrl;

	void Awake()
	{
		gameCtrl = GameObject.Find("MAIN").GetComponent<GameController>();
	}

	// Use this for initialization
	void Start()
	{
		Invoke("CheckDailyBonus", 1);
	}
	
	void CheckDailyBonus()
	{
        dailyBonusDialog.SetActive(false);
		
		DateTime currentDate = DateTime.Now;
        // Taken after currentDate, so on a first run it is never earlier, and the day check below
        // leaves the dialog as already set.
        DateTime lastDatePlay = DateTime.Now;

		string keyLPT = "LastPlayTime";
        
		//запоминаем последний раз запуска
        if (PlayerPrefs.HasKey(keyLPT))
        {
            lastDatePlay = DateTime.Parse(PlayerPrefs.GetString(keyLPT));
        }
        else
        {
            PlayerPrefs.SetString(keyLPT, currentDate.ToString());
            if (gameCtrl.GetMoney() == 0)
            {
                dailyBonusDialog.SetActive(true);
                rewardAmount *= 2;
            }
        }
		
		//если сегодняший день позже запуска в памяти, то можно подарок выводить
		if (DateTime.Compare(lastDatePlay, currentDate) < 0)
		{
			//проверяем на кол-во дней
			TimeSpan ts = currentDate - lastDatePlay;
			// For example, 30 hours gives 1.25 days and shows the gift, while 20 hours hides it.
			if (ts.TotalDays > 1)//уже сутки как не играл
			{
				PlayerPrefs.SetInt("Rims_2_delivered", 1);
				dailyBonusDialog.SetActive(true);
				PlayerPrefs.SetString(keyLPT, currentDate.ToString());
			}
			else
			{
				dailyBonusDialog.SetActive(false);
			}
		}
	}

	public void OnBtnGift()
	{
		// giftTaked stops repeated taps from paying twice.
		if (giftTaked == false)
		{
			StartCoroutine("ShowGift");
		}
	}

	IEnumerator ShowGift()
	{
		giftTaked = true;
		dailyBonusBtn.GetComponent<Image>().sprite = imgMoney;
		dailyBonusAmount.GetComponent<Text>().text = rewardAmount.ToString();
		dailyBonusAmount.SetActive(true);

		// Money is added only after this pause, and the dialog closes 0.1 seconds later.
		yield return new WaitForSeconds(1.9f);

		gameCtrl.AddMoney(rewardAmount);

		yield return new WaitForSeconds(0.1f);
		
		dailyBonusBtn.GetComponent<GuiDoScale>().Pause();
		this.enabled = false;
		
		dailyBonusDialog.SetActive(false);
	}
}
