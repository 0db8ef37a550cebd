using UnityEngine;
using System;
using System.Linq;

[Serializable]
public class OriginalPartDef
{
	/// <summary>
	/// Индекс категории пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex ;
	[SerializeField]
	public Transform[] originalPartModel;
}

[Serializable]
public class TuningPartDef
{
	/// <summary>
	/// Индекс категории пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public Transform[] tuningPartModel;

	/// <summary>
	/// Индекс внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int partIndex;
	/// <summary>
	/// Иконка внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public Sprite icon;
	[SerializeField]
	public Vector3 correctionAngle = Vector3.zero;
	public Vector3 correctionPos= Vector3.zero;
}

[Serializable]
public class TuningTextureDef
{
	/// <summary>
	/// Индекс категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public Texture tuningTexture;
	[SerializeField]
	public Transform texturingModel;
	/// <summary>
	/// Индекс внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int partIndex;
	/// <summary>
	/// Иконка внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public Sprite icon;
}

[Serializable]
public class TuningMaterialDef
{
	/// <summary>
	/// Индекс категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public Material tuningMaterial;
	[SerializeField]
	public Transform materialModel;
	/// <summary>
	/// Индекс внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int partIndex;
	/// <summary>
	/// Иконка внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public Sprite icon;
}

[Serializable]
public class InstalledPartDef
{
	/// <summary>
	/// Индекс категории пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex ;
	[SerializeField]
	public Transform[] installedPartModel;
}

[Serializable]
public class InstalledTextureDef
{
	/// <summary>
	/// Индекс категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public Texture installedTexture;
}

[Serializable]
public class InstalledMaterialDef
{
	/// <summary>
	/// Индекс категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public Material installedMaterial;
}

[Serializable]
public class LowRidesDef
{
	/// <summary>
	/// Индекс категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int categoryIndex;
	[SerializeField]
	public float wheelDeltaPosY;

	/// <summary>
	/// Индекс внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public int partIndex;
	/// <summary>
	/// Иконка внутри категории смотрится пользователю
	/// </summary>
	[SerializeField]
	public Sprite icon;
}

/// <summary>
/// Holds one car's tuning setup. The installed part in each category is stored as a single digit,
/// index + 1, with 0 meaning the original part.
/// </summary>
public class CarParts : MonoBehaviour
{

	public int carIndex;
	public TuningController2 tuningCtrl2;
	public Material material;
	public Color carColor;

	public OriginalPartDef[] originalParts;
	public TuningPartDef[] tuningParts;
	public InstalledPartDef[] installedParts;
	public TuningTextureDef[] tuningTextures;
	public InstalledTextureDef[] installedTextures;
	public TuningMaterialDef[] tuningMaterials;
	public InstalledMaterialDef[] installedMaterials;
	public Transform[] wheels;
	public LowRidesDef[] lowRides;
	public Transform[] colorableParts;
	public Color[] carColors;
	[HideInInspector]
	public float carPosY;
	[HideInInspector]
	public float wheelPosY;

	string installedPartsStr;
	int[] installedPartsInt;
	[HideInInspector]
	public int carColorInt;


	// Use this for initialization
	void  Start()
	{
		carPosY = transform.localPosition.y;
		if (wheels.Length > 0)
		{
			wheelPosY = wheels[0].localPosition.y;
		}
		// Loading is deferred by one frame's delta time, so other Start methods, such as the
		// tuning controller's, can run first.
		Invoke("LoadConfig", Time.deltaTime);
	}

	public void SaveConfig()
	{
		// The array is sized from the loaded string's length, one slot per category, so SaveConfig
		// must not run before LoadConfig.
		string[] stringArray = new string[installedPartsStr.Length];

		for (int i = 0; i < installedPartsStr.Length; i++)
		{
			// Each value is joined with no separator, so a category with 9 or more parts would
			// write two digits and shift every later category when it is read back.
			stringArray[i] = installedPartsInt[i].ToString();
		}

		// here the content which we will save finally.
		installedPartsStr = string.Join(string.Empty, stringArray);

		PlayerPrefs.SetString("InstalledParts" + carIndex, installedPartsStr);
		PlayerPrefs.SetInt("CarColor" + carIndex, carColorInt);
	}

	void LoadConfig()
	{
		if (PlayerPrefs.HasKey("InstalledParts" + carIndex))
		{
			installedPartsStr = PlayerPrefs.GetString("InstalledParts" + carIndex);
		}
		else
		{
			// The default is eight categories, all set to 0 (original part).
			installedPartsStr = "00000000";
		}
		//убираем тюнинг полностью
		installedPartsInt = new int[installedPartsStr.Length];
		for (int i = 0; i < installedPartsStr.Length; i++)
		{
			// Each character is one category digit; any non-digit character makes int.Parse throw.
			installedPartsInt[i] = int.Parse(installedPartsStr[i].ToString());
			tuningCtrl2.OnBtnCategory(i);
			// A stored 0 becomes part -1, which this code passes to OnBtnPart to select the
			// original part. For example, "03000000" puts part 2 in category 1.
			tuningCtrl2.OnBtnPart(installedPartsInt[i] - 1);
		}

		// A random colour is picked when none is saved. It is only written to storage when
		// SaveConfig runs.
		carColorInt = UnityEngine.Random.Range(0, carColors.Length);
		if (PlayerPrefs.HasKey("CarColor" + carIndex))
		{
			carColorInt = PlayerPrefs.GetInt("CarColor" + carIndex);
		}

		tuningCtrl2.OnBtnColor(carColorInt);


		// Category 0 is selected last, so the menu opens on the first category.
		tuningCtrl2.OnBtnCategory(0);
	}

	public void SetInstalledPart(int categoryIndex, int partIndex)
	{
		// The +1 offset keeps 0 free to mean the original part.
		installedPartsInt[categoryIndex] = partIndex + 1;
	}

}
