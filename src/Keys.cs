/*
 * Highlights the key at index num, on its own renderer only and without its children.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
    public GameObject[] keys;
    public int currentNum;

    public void Helper(int num)
    {
        keys[num].GetComponent<InteractiveKey>().Helper(false);
    }
}
