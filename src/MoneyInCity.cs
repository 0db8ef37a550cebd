/*
 * Remembers across sessions which money packs the player has collected: the saved int array marks
 * a collected pack with 1, which keeps its object hidden on load, and MoneyWasFounded records and
 * saves each new find.
 */
using UnityEngine;

public class MoneyInCity : MonoBehaviour
{
    public GameObject[] moneyPack;
    [Space(10)]
    public GameObject extraMoney;

    private int[] moneyPackArray;
    
    void Start()
    {
        LoadConfig();
    }

    void LoadConfig()
    {
        // Up to 50 entries with default 0; the array must have an entry for each moneyPack
        // element.
        moneyPackArray = PlayerPrefsX.GetIntArray("moneyPackStr", 0, 50);
        for (int i = 0; i < moneyPack.Length; i++)
        {
            if (moneyPackArray[i] == 1)
            {
                moneyPack[i].SetActive(false);
            }
            else
            {
                moneyPack[i].SetActive(true);
            }
        }
        // extraMoney shows only after pack 0 has been collected.
        extraMoney.SetActive(!moneyPack[0].activeSelf);
    }

    void SaveConfig()
    {
        PlayerPrefsX.SetIntArray("moneyPackStr", moneyPackArray);
    }

    public void MoneyWasFounded(GameObject _moneyPack)
    {
        int num = GetNumByGameObject(_moneyPack);
        // Objects not listed in moneyPack are ignored.
        if (num != -1)
        {
            moneyPackArray[num] = 1;
            SaveConfig();
        }
    }

    int GetNumByGameObject(GameObject go)
    {
        for (int i = 0; i < moneyPack.Length; i++)
        {
            if (moneyPack[i] == go)
                return i;
        }
        return -1;
    }
}
