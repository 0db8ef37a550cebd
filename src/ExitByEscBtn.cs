using UnityEngine;

/// <summary>
/// Loads exitLevel when Esc is released.
/// </summary>
public class ExitByEscBtn : MonoBehaviour
{
	public string exitLevel = "ads";

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel(exitLevel);
		}
	}
}
