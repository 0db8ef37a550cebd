/*
 * Holds the prop drop-off spots: all start hidden, and Helper shows and highlights the one at num
 * through its InteractivePropDynamic.
 */
using UnityEngine;

public class Props : MonoBehaviour
{
    public GameObject[] props;
    public bool withChildren;
    public int currentNum;

    void Start()
    {
        foreach(GameObject go in props)
        {
            if (go)
            {
                go.SetActive(false);
            }
        }
    }

    public void Helper(int num)
    {
        // currentNum keeps the last highlighted index.
        currentNum = num;
        props[num].GetComponent<InteractivePropDynamic>().Helper(withChildren);
    }
}
