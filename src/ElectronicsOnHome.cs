/*
 * Tracks which home electronics are owned in an int array saved through PlayerPrefsX under
 * "electronicsStr". On load, owned items (stored 1) are shown with isHelper off and the rest are
 * hidden. Helper marks the chosen index as owned and saves at once. Helper relies on LoadConfig
 * having created the array, so it must run after Start.
 */
using UnityEngine;

public class ElectronicsOnHome : MonoBehaviour {

    [Space(10)]
    public GameObject[] electronics;
    public int currentNum;

    int[] electronicsArray;

    void Start()
    {
        LoadConfig();
    }

    public void Helper(int num)
    {
        currentNum = num;
        electronics[currentNum].GetComponent<InteractiveObject>().Helper();

        electronicsArray[currentNum] = 1;
        SaveConfig();
    }
    
    public void HideElectronics()
    {
        electronics[currentNum].SetActive(false);
    }

    public void UnhideElectronics()
    {
        electronics[currentNum].SetActive(true);
    }

    void LoadConfig()
    {
        // The loop below indexes this array by slot, so it must be at least as long as
        // electronics.
        electronicsArray = PlayerPrefsX.GetIntArray("electronicsStr", 0, 50);
        
        for (int i = 0; i < electronics.Length; i++)
        {
            if (electronicsArray[i] == 1)
            {
                electronics[i].SetActive(true);
                electronics[i].GetComponent<InteractiveElectronicsHome>().isHelper = false;
            }
            else
            {
                electronics[i].SetActive(false);
            }
        }
    }

    void SaveConfig()
    {
        PlayerPrefsX.SetIntArray("electronicsStr", electronicsArray);
    }
}
