using UnityEngine;

/// <summary>
/// Makes the sprite's alpha rise and fall between 0 and 1 continuously.
/// </summary>
public class FadeDisplay : MonoBehaviour {

    SpriteRenderer sr;

    public float glowingSpeed = 1.5f;

    // Use this for initialization
    void Start () {

        sr = GetComponent<SpriteRenderer>();

    }
    
    // Update is called once per frame
    void Update () {

        // At speed 1.5, one fade from 0 to 1 takes about 0.67 s.
        float alpha = Mathf.PingPong(Time.time * glowingSpeed, 1);
        Color32 newColor = new Color(sr.color.r, sr.color.g, sr.color.b, alpha);
        sr.color = newColor;

    }
}
