/*
 * Applies tuning choices to the car whose CarParts SetCurrentCar picked, so SetCurrentCar must
 * come before any other call. OnBtnCategory picks a category, and OnBtnPart(part) applies that
 * part across the car's spoiler models, textures, materials and low-ride defs in that category.
 * Part -1 means the original. For example, in category 0 of the garage, part 1 shows Spoiler2 and
 * hides Spoiler1 and the original, while -1 shows only the original.
 */
using UnityEngine;

public class TuningController2 : MonoBehaviour
{
	private CarParts carParts;
	private int category;

	public void SetCurrentCar(Transform car)
	{
		carParts = car.GetComponent<CarParts>();
	}

	public void OnBtnCategory(int index)
	{
		category = index;
	}

	public void OnBtnPart(int part)
	{
		bool tuned = false;
		foreach (TuningPartDef def in carParts.tuningParts)
		{
			if (def.categoryIndex == category)
			{
				ShowModels(def.tuningPartModel, def.partIndex == part);
				// A match on any tuned model hides the original models in the loop that follows.
				tuned |= def.partIndex == part;
			}
		}
		foreach (OriginalPartDef def in carParts.originalParts)
		{
			if (def.categoryIndex == category)
			{
				ShowModels(def.originalPartModel, !tuned);
			}
		}
		foreach (TuningTextureDef def in carParts.tuningTextures)
		{
			if (def.categoryIndex == category && def.partIndex == part)
			{
				// Writing through .material gives the renderer its own material instance before
				// the texture is set.
				def.texturingModel.GetComponent<Renderer>().material.mainTexture = def.tuningTexture;
			}
		}
		foreach (TuningMaterialDef def in carParts.tuningMaterials)
		{
			if (def.categoryIndex == category && def.partIndex == part)
			{
				def.materialModel.GetComponent<Renderer>().material = def.tuningMaterial;
			}
		}
		foreach (LowRidesDef def in carParts.lowRides)
		{
			// Part -1 matches every low-ride def in the category and resets the ride height to
			// zero.
			if (def.categoryIndex == category && (def.partIndex == part || part == -1))
			{
				SetRideHeight(part == -1 ? 0f : def.wheelDeltaPosY);
			}
		}
		carParts.SetInstalledPart(category, part);
	}

	public void OnBtnColor(int i)
	{
		// The index must lie within carColors, because an index outside it throws.
		carParts.material.color = carParts.carColors[i];
		carParts.carColorInt = i;
	}

	public void SaveConfig()
	{
		carParts.SaveConfig();
	}

	void ShowModels(Transform[] models, bool show)
	{
		foreach (Transform model in models)
		{
			model.gameObject.SetActive(show);
		}
	}

	void SetRideHeight(float delta)
	{
		// A delta of 0.1 puts the body at carPosY − 0.1 and each wheel at wheelPosY + 0.1.
		SetLocalY(carParts.transform, carParts.carPosY - delta);
		foreach (Transform wheel in carParts.wheels)
		{
			SetLocalY(wheel, carParts.wheelPosY + delta);
		}
	}

	void SetLocalY(Transform t, float y)
	{
		Vector3 pos = t.localPosition;
		pos.y = y;
		t.localPosition = pos;
	}
}
