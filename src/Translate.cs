/*
 * Sets the Text on this object once at Start: ru when the system language is Russian, en for any
 * other language.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translate : MonoBehaviour
{
    [Multiline]
    public string ru;
    [Multiline]
    public string en;

    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<Text>().text = ru;
        }
        else
        {
            GetComponent<Text>().text = en;
        }
    }
}
