using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour
{
    public Color color;
    public Slider redSlider;
    public Slider greenSlider;
    public Slider blueSlider;

    //sets color according to red green and blue sliders values
    public void Update()
    {
        // Slider values go straight into the channels, so the sliders should span 0 to 1; alpha
        // stays 1.
        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
    }
}
