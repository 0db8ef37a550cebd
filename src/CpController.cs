using UnityEngine;

/// <summary>
/// Switches the active race level and forwards checkpoint events to that level's "Checkpoints"
/// child.
/// </summary>
public class CpController : MonoBehaviour
{
	public GameObject[] levels;
	public int indexCurrentLevel;
	GameObject checkpoints;

	public void SetLevel(int _indexCurrentLevel)
	{
		indexCurrentLevel = _indexCurrentLevel;
		//Отключаем все уровни
		foreach (var lvl in levels)
		{
			lvl.SetActive(false);
		}
		//Включаем текущий уровень
		levels[indexCurrentLevel].SetActive(true);
		//Отключаем все дочерние объекты
		foreach (Transform cp in transform)
		{
			cp.gameObject.SetActive(false);
		}
		//Находим чекпоинты на текущем уровне
		checkpoints = levels[indexCurrentLevel].transform.Find("Checkpoints").gameObject;
	}

	void CheckpointTriggered()
	{
		// SetLevel must run before this is called.
		checkpoints.SendMessage("CheckpointTriggered");
	}
}
