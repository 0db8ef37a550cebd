/*
 * Loads and saves quest states in a PlayerPrefsX int array, 0 for not done and 1 for done, and at
 * start shows either the start or the complete objects of quests 0 and 1. QuestComplete only
 * records and saves a state; the objects switch on the next load.
 */
using UnityEngine;

public class Quests : MonoBehaviour
{
    public GameObject[] quest0StartObj;
    public GameObject[] quest0CompleteObj;
    
	public GameObject[] quest1StartObj;
    public GameObject[] quest1CompleteObj;
    
    private int[] questsArray;
    
	void Start ()
    {
        LoadConfig();
	}

    void LoadConfig()
    {
        // Ten entries, each 0 by default.
        questsArray = PlayerPrefsX.GetIntArray("questsStr", 0, 10);

        // Values other than 0 or 1 leave the objects as they were placed in the scene.
        if (questsArray[0] == 0)
        {
            foreach (GameObject go in quest0StartObj)
            {
                go.SetActive(true);
            }
            foreach (GameObject go in quest0CompleteObj)
            {
                go.SetActive(false);
            }
        }
        else if (questsArray[0] == 1)
        {
            foreach (GameObject go in quest0StartObj)
            {
                go.SetActive(false);
            }
            foreach (GameObject go in quest0CompleteObj)
            {
                go.SetActive(true);
            }
        }

        // Quest 1 is set up only after quest 0 is done: a saved 1, 0 shows quest 0's complete
        // objects and quest 1's start objects, while 0, 1 leaves quest 1's objects untouched.
        if (questsArray[0] == 1)
        {
            if (questsArray[1] == 0)
            {
                foreach (GameObject go in quest1StartObj)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in quest1CompleteObj)
                {
                    go.SetActive(false);
                }
            }
            else if (questsArray[1] == 1)
            {
                foreach (GameObject go in quest1StartObj)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in quest1CompleteObj)
                {
                    go.SetActive(true);
                }
            }
        }
    }

    void SaveConfig()
    {
        PlayerPrefsX.SetIntArray("questsStr", questsArray);
    }

    /// <summary>
    /// num must be below the array length; completing an already completed quest just saves again.
    /// </summary>
    public void QuestComplete(int num)
    {
        questsArray[num] = 1;
        SaveConfig();
    }

    public int GetStateQuest(int num)
    {
        return questsArray[num];
    }

}
