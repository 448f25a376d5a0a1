/*
 * Pulses the alpha of this object's Image as a sine of accumulated time, doing nothing until Start
 * has cached the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteGlowAnimation : MonoBehaviour {
    Image _image;
    public float Animationtime = 2;
    public bool is_initialized = false;
    float summation;
	// Use this for initialization
	void Start () {
        _image = GetComponent<Image>();
        is_initialized = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (!is_initialized)
            return;
        float alpha;
        // Alpha is sampled before the phase advances, so the first frame is 0.
        alpha = Mathf.Sin(summation);
        summation = summation + Time.deltaTime * Animationtime * Time.timeScale;
        _image.color = new Color(1, 1, 1, alpha);
    }
}
