/*
 * Tracks which car tuning parts are fitted and saves that state between sessions. Each slot of
 * tuning has a matching flag in tuningArray, which is 1 when the part is fitted and 0 otherwise.
 * On start, LoadConfig reads the flags, shows the fitted parts and records each one as the current
 * part of its type. Helper swaps parts: it takes off the current part of the given type, fits the
 * chosen one and saves.
 */
using UnityEngine;
/// <summary>
/// Тюнинг машины
/// </summary>

public class TuningOnCar : MonoBehaviour
{
    //Колпаки машины
    public GameObject curHood;
    //Передний бампер машины
    public GameObject curFrontBump;
    //Задний бампер машины
    public GameObject curBackBump;
    //Комплектация машины
    public GameObject curSide;
    //Материал кузова машины
    [Space(10)]
    public Material body;
    //Массив доступного тюнинга
    public GameObject[] tuning;
    /// <summary>
    /// Parallel to tuning by index; kept in PlayerPrefs under "tuningStr".
    /// </summary>
    private int[] tuningArray;
    /// <summary>
    /// Tag given to every part that LoadConfig restores as fitted.
    /// </summary>
    private string gameObjectTag = "Untagged";

    /// <summary>
    /// Загрузка параметров при старте
    /// </summary>
    private void Start()
    {
        // Must run before any Helper call, since Helper writes into tuningArray, which stays null
        // until this load.
        LoadConfig();
    }

    /// <summary>
    /// Одеть(снять) тюнинг
    /// </summary>
    /// <param name="num">Номер элемента тюнинга</param>
    /// <param name="type">Тип элемента</param>
    public void Helper(int num, TuningType type)
    {
        switch (type)
        {
            case TuningType.Hood:
                // Unity's implicit bool check, so nothing is taken off when no part of this type
                // is current yet.
                if (curHood)
                {
                    curHood.SetActive(false);
                    // A result of -1 means the current part is not in tuning, and its flag is left
                    // alone.
                    int index = GetNumByGameObject(curHood);
                    if (index != -1)
                    {
                        tuningArray[index] = 0;
                    }
                }
                break;
            case TuningType.FrontBump:
                if (curFrontBump)
                {
                    curFrontBump.SetActive(false);
                    int index = GetNumByGameObject(curFrontBump);
                    if (index != -1)
                    {
                        tuningArray[index] = 0;
                    }
                }
                break;
            case TuningType.BackBump:
                if (curBackBump)
                {
                    curBackBump.SetActive(false);
                    int index = GetNumByGameObject(curBackBump);
                    if (index != -1)
                    {
                        tuningArray[index] = 0;
                    }
                }
                break;
            case TuningType.Side:
                if (curSide)
                {
                    curSide.SetActive(false);
                    int index = GetNumByGameObject(curSide);
                    if (index != -1)
                    {
                        tuningArray[index] = 0;
                    }
                }
                break;
            default:
                break;
        }
        // The old flag is cleared first, so re-choosing the current part (num equal to its index)
        // still ends with that flag at 1.
        tuning[num].GetComponent<InteractiveTuningCar>().Helper();
        tuning[num].GetComponent<InteractiveTuningCar>().materials[0] = body;
        tuningArray[num] = 1;
        // The whole array is saved after every change.
        SaveConfig();
    }

    /// <summary>
    /// Установить элемент тюнинга в текущий
    /// </summary>
    /// <param name="tuning">Элемент тюнинга</param>
    /// <param name="type">Тип элемента</param>
    public void SetTuning(GameObject tuning, TuningType type)
    {
        switch (type)
        {
            case TuningType.Hood:
                // Only records the reference; it does not show, hide or save anything.
                curHood = tuning;
                break;
            case TuningType.FrontBump:
                curFrontBump = tuning;
                break;
            case TuningType.BackBump:
                curBackBump = tuning;
                break;
            case TuningType.Side:
                curSide = tuning;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Загрузка данных из PlayerPrefs
    /// </summary>
    void LoadConfig()
    {
        tuningArray = PlayerPrefsX.GetIntArray("tuningStr", 0, 50);
        for (int i = 0; i < tuningArray.Length; i++)
        {
            // Hoods sit at indices 8–11. When none of 9, 10 or 11 is saved as fitted, hood 8 is
            // marked fitted, so a default hood appears.
            if (tuningArray[9] == 0 && tuningArray[10] == 0 && tuningArray[11] == 0)
            {
                tuningArray[8] = 1;
            }
        }
        for (int i = 0; i < tuning.Length; i++)
        {
            // Fitted parts are shown, given the body material and registered as the current part
            // of their group.
            if (tuningArray[i] == 1)
            {
                tuning[i].SetActive(true);
                InteractiveTuningCar tun = tuning[i].GetComponent<InteractiveTuningCar>();
                tun.Helper();
                tun.materials[0] = body;
                tun.RestoreMaterial();
                tuning[i].tag = gameObjectTag;
                // Index groups: 0–3 back bumpers, 4–7 front bumpers, 8–11 hoods, 12–15 sides. For
                // example, i = 6 becomes the current FrontBump.
                if (i == 0 || i == 1 || i == 2 || i == 3)
                {
                    SetTuning(tuning[i], TuningType.BackBump);
                }
                if (i == 4 || i == 5 || i == 6 || i == 7)
                {
                    SetTuning(tuning[i], TuningType.FrontBump);
                }
                if (i == 8 || i == 9 || i == 10 || i == 11)
                {
                    SetTuning(tuning[i], TuningType.Hood);
                }
                if (i == 12 || i == 13 || i == 14 || i == 15)
                {
                    SetTuning(tuning[i], TuningType.Side);
                }
            }
            else
            {
                // Parts whose flag is not 1 are hidden.
                tuning[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Сохранение данных в PlayerPrefs
    /// </summary>
    void SaveConfig()
    {
        PlayerPrefsX.SetIntArray("tuningStr", tuningArray);
    }

    /// <summary>
    /// Получение номера элемента тюнинга по объекту
    /// </summary>
    /// <param name="go">GameObject</param>
    int GetNumByGameObject(GameObject go)
    {
        // Compares by reference and returns the first matching index.
        for (int i = 0; i < tuning.Length; i++)
        {
            if (tuning[i] == go)
            {
                return i;
            }
        }
        return -1;
    }
}
