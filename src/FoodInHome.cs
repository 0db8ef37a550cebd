/*
 * Persists which food items are present in the home in an int array saved under "foodStr". On
 * load, an item is shown if its stored flag is 1 or its mustBe flag is set. Items without an
 * InteractiveFoodHome component are left untouched. Helper activates an item, marks it and saves.
 * FoodWasEated clears the flag of the object passed in. The hide and unhide calls act only on
 * items added through Helper during this session.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoodInHome : MonoBehaviour {

    public GameObject[] food;
    public GameObject bag;

    /// <summary>
    /// Indices passed to Helper, in call order; calling it twice with one index adds that index
    /// twice.
    /// </summary>
    public List<int> foods = new List<int>();

    /// <summary>
    /// Objects the hide and unhide calls toggle; entries are never removed here.
    /// </summary>
    public List<GameObject> realFoods = new List<GameObject>();

    int[] foodArray;

    void Start()
    {
        LoadConfig();
    }

    public void Helper(int num)
    {
        foods.Add(num);

        food[num].SetActive(true);
        realFoods.Add(food[num]);
        food[num].GetComponent<InteractiveObject>().Helper();

        // Setting the flag and saving at once means the item is restored on the next load even if
        // the session ends abruptly.
        foodArray[num] = 1;
        SaveConfig();
    }

    public void HideFoods()
    {

        foreach (var fd in realFoods)
        {
            fd.SetActive(false);
        }
    }

    public void UnhideFoods()
    {
        foreach (var fd in realFoods)
        {
            fd.SetActive(true);
        }
    }

    void LoadConfig()
    {
        foodArray = PlayerPrefsX.GetIntArray("foodStr", 0, 50);

        for (int i = 0; i < food.Length; i++)
        {
            if (food[i].GetComponent<InteractiveFoodHome>())
            {
                if (foodArray[i] == 1)
                {
                    food[i].SetActive(true);
                    food[i].GetComponent<InteractiveFoodHome>().isHelper = false;
                }
                else if (food[i].GetComponent<InteractiveFoodHome>().mustBe)
                {
                    food[i].SetActive(true);
                    food[i].GetComponent<InteractiveFoodHome>().isHelper = false;
                }
                else
                {
                    food[i].SetActive(false);
                }
            }
        }
    }

    void SaveConfig()
    {
        PlayerPrefsX.SetIntArray("foodStr", foodArray);
    }

    /// <summary>
    /// Finds the index by object reference; an object not in food yields -1 and changes nothing.
    /// </summary>
    public void FoodWasEated(GameObject _food)
    {
        int num = GetNumByGameObject(_food);
        
        if (num != -1)
        {
            foodArray[num] = 0;
            SaveConfig();
        }
    }

    int GetNumByGameObject(GameObject go)
    {
        for (int i = 0; i < food.Length; i++)
        {
            if (food[i] == go)
            {
                return i;
            }
        }

        return -1;
    }
}
