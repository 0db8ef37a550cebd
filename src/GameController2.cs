/*
 * Scene-wide singleton through which other scripts reach the player, AI spawner, inventories,
 * quests and dialogs. Awake keeps the first instance and destroys any later copy with its
 * GameObject. PlayerBuy hands a purchase to whichever shop item of the current shop type is
 * flagged current. The car-exit helper opens the door and exits one second later. The ad-removal
 * and money-purchase handlers share one flag that blocks repeats until the shop dialog closes two
 * seconds after a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController2 : MonoBehaviour
{
    public static GameController2 Instance { get; private set; }

    public RCC_EnterExitPlayer playerRaycast;
    public TuningOnCar tuningOnCar;
    public MoneyInCity moneyInCity;
    public ElectronicsOnHome electronicsOnHome;
    public ElectronicsInCar electronicsInCar;
    public FoodInHome foodInHome;
    public Props props;
    public Keys keys;
    public Quests quests;
    public LiftController liftController;

    [Space(10)]
    public LayerMask myLayerMask;

    [Space(10)]
    [Header("Dialogs")]
    public GameObject getInCarBtn;
    public GameObject dialogBuy;
    public Text price;
    public GameObject iconObjectInHand;
    public GameObject dialogHandsBusy;
    public GameObject dialogNoMoney;
    public GameObject dialogAlreadyBuyed;
    public GameObject dialogNeedToTransit;
    public GameObject dialogShowAds;
    public GameObject dialogNeedKey;
    public GameObject dialogHelpFriend;
    public GameObject dialogShop;

    /// <summary>
    /// Starts at -1; SetObjectInHand sets it.
    /// </summary>
    public int productNumInHand = -1;
    
    [Space(10)]
    public ProductType productTypeInHand;

    [Space(10)]
    public ProductType currentShop;

    [Space(10)]
    public Material helper;
    public RuntimeAnimatorController highlightAnimatorController;

    [Space(10)]
    public Achives achives;
    [Space(10)]
    public int rewardForAds = 500;

    public PlayerMoney2 playerMoney;
    public Health hunger;
    public Transform aiSpawner;

    [Space(10)]
    public Transform[] entranceIn;
    public Transform[] entranceOut;

    /// <summary>
    /// One flag per entry in keys.keys, allocated in Start, so it is null until then.
    /// </summary>
    [HideInInspector]
    public bool[] doorIsOpen;

    void Awake()
    {
        if (Instance)
        {
            // Destroys the whole duplicate GameObject immediately, so none of its other components
            // keep running.
            DestroyImmediate(gameObject);
        }
        else
        {
            Instance = this;
        }
    }

    void Start()
    {
        doorIsOpen = new bool[keys.keys.Length];
    }

    /// <summary>
    /// Uses only the first car whose isPlayerIn is set; if none has it, nothing happens. The
    /// coroutine is started by name, with the car passed as its argument.
    /// </summary>
    public void ExitVehicleMobile()
    {
        RCC_EnterExitCar[] cars = FindObjectsOfType<RCC_EnterExitCar>();

        foreach (var car in cars)
        {
            if (car.isPlayerIn)
            {
                car.GetComponentInChildren<TriggerEnterCar>().OpenDoor();
                StartCoroutine("ExitCar", car);
                return;
            }
        }
    }

    IEnumerator ExitCar(RCC_EnterExitCar car)
    {
        yield return new WaitForSeconds(1f);
        car.ExitVehicleMobile();
        // Reactivates the root of the hierarchy containing the get-in button, so the whole on-foot
        // UI comes back.
        getInCarBtn.transform.root.gameObject.SetActive(true);

        UnityEngine.Analytics.Analytics.CustomEvent("Exit Car");
    }

    public void EnterVehicleMobile()
    {
        playerRaycast.GetHitObject().EventWorked();
    }

    /// <summary>
    /// Each purchase searches the scene for the current shop type and buys from the first item
    /// flagged current. Product types without a case here do nothing.
    /// </summary>
    public void PlayerBuy()
    {
        switch (currentShop)
        {
            case ProductType.Tuning:

                InteractiveTuningShop[] tunings = FindObjectsOfType<InteractiveTuningShop>();

                foreach (var tuning in tunings)
                {
                    if (tuning.current)
                    {
                        tuning.Buy();
                        return;
                    }
                }

                break;

            case ProductType.Electronics:

                InteractiveElectronicsShop[] electronics = FindObjectsOfType<InteractiveElectronicsShop>();

                foreach (var electronic in electronics)
                {
                    if (electronic.current)
                    {
                        electronic.Buy();
                        return;
                    }
                }

                break;

            case ProductType.Food:

                InteractiveFoodShop[] foods = FindObjectsOfType<InteractiveFoodShop>();

                foreach (var food in foods)
                {
                    if (food.current)
                    {
                        food.Buy();
                        return;
                    }
                }

                break;
        }
    }
    
    public void SetObjectInHand(Sprite icon, int num, ProductType productType)
    {
        iconObjectInHand.SetActive(true);
        iconObjectInHand.GetComponent<Image>().sprite = icon;
        productNumInHand = num;

        productTypeInHand = productType;

        UnityEngine.Analytics.Analytics.CustomEvent("Object In Hand " + productType.ToString());
    }

    public void ShowAdsReward()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAdsReward();

            UnityEngine.Analytics.Analytics.CustomEvent("Press OK button dialogShowAds");
        }
    }

    public void MoneyReward()
    {
        // Default reward is 500.
        Instance.playerMoney.AddMoney(rewardForAds);

        UnityEngine.Analytics.Analytics.CustomEvent("Add Reward Money");
    }

    public void NoAds()
    {
        // Shares the purchase flag with AddMoney, so either handler blocks both until DisableShop
        // clears it.
        if (purchase) return;
        purchase = true;

        UnityEngine.Analytics.Analytics.CustomEvent("No Ads");

        if (AdsManager.Instance) AdsManager.Instance.DisableAds();

        StartCoroutine(DisableShop());
    }

    /// <summary>
    /// Set by NoAds or AddMoney and cleared by DisableShop, so repeat calls within 2 seconds are
    /// ignored.
    /// </summary>
    bool purchase;
    public void AddMoney(int _money)
    {
        if (purchase) return;
        purchase = true;

        playerMoney.AddMoney(_money);

        // Only amounts above 1000 are logged: 1000 is not, 1500 is.
        if (_money > 1000)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("Money Add " + _money);
        }

        StartCoroutine(DisableShop());
    }

    IEnumerator DisableShop()
    {
        yield return new WaitForSeconds(2f);
        dialogShop.SetActive(false);
        purchase = false;
    }
}
