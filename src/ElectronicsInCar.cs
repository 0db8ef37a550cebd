/*
 * Holds the electronics slots in a car and hides them all at Start. Helper records a chosen index,
 * and the hide and unhide calls act on that slot.
 */
using UnityEngine;

public class ElectronicsInCar : MonoBehaviour {

    [Space(10)]
    public GameObject[] electronics;
    public int currentNum;
	
    void Start()
    {
        foreach (var electro in electronics)
        {
            electro.SetActive(false);
        }
    }

    public void Helper(int num)
    {
        currentNum = num;
        electronics[num].GetComponent<InteractiveElectronicsDelivery>().Helper();
    }

    public void HideElectronics()
    {
        electronics[currentNum].SetActive(false);
    }

    public void UnhideElectronics()
    {
        electronics[currentNum].SetActive(true);
    }

    /// <summary>
    /// True as soon as any slot object is itself active; activeSelf ignores whether its parents are
    /// active.
    /// </summary>
    public bool AlreadyBuy()
    {
        foreach (var electro in electronics)
        {
            if (electro.activeSelf) return electro.activeSelf;
        }

        return false;
    }

}
