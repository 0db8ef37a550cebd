/*
 * Each frame, sizes a fill bar to the hunger-to-maxHunger ratio and tints it by that ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
	public Health health;
	public RectTransform FillRect;
	public float Value = 1;
	public Color good;
	public Color middle;
	public Color bad;

	private Image fillRectImage;

	void Start()
	{
		fillRectImage = FillRect.GetComponent<Image>();
	}

	void Update()
	{
		if (!health)
		{
			return;
		}

		Value = (health.hunger/health.maxHunger);

		if (FillRect != null)
		{
			// The anchor's x maximum sets the filled width as a fraction of the parent.
			FillRect.anchorMax = new Vector2(Value, 1f);
		}
		
		// For example, 0.3 is not below 0.25 but is below 0.5, so it gets middle.
		if (Value < 0.25f)
		{
			fillRectImage.color = bad;
		}
		else if (Value < 0.5f)
		{
			fillRectImage.color = middle;
		}
		else
		{
			fillRectImage.color = good;
		}
	}
}
