/*
 * Holds an AchiveType value on a game object, set as a public field.
 */
using UnityEngine;

public class AchiveEvent : MonoBehaviour
{
    public AchiveType achiveType;
}
