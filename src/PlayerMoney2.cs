/*
 * Holds the player's money, saved in PlayerPrefs under "Money" and shown in textMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoney2 : MonoBehaviour
{
    public Text textMoney;
    public int money;
    
    void Start ()
    {
        money = PlayerPrefs.GetInt("Money", 0);
        textMoney.text = money.ToString();
    }

    /// <summary>
    /// A negative amount spends money; each new total is saved at once.
    /// </summary>
    public void AddMoney(int _money)
    {
        money += _money;
        PlayerPrefs.SetInt("Money", money);
        textMoney.text = money.ToString();
    }
}
