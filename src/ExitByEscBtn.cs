using UnityEngine;

/// <summary>
/// Holds a level name; the Update method is empty.
/// </summary>
public class ExitByEscBtn : MonoBehaviour
{
	public string exitLevel = "ads";

	void Update()
	{
	}
}
