/*
 * Scales a bar's x axis by where a value sits between min and max. The float overload stores the
 * given value and tweens the scale over 0.5 s. The other two parse valueText and set the scale at
 * once, one growing with the value and one shrinking.
 */
using UnityEngine;

public class FillerBar : MonoBehaviour {

	public float min, max,value,defaultScale;
	public TextMesh valueText;

	// Use this for initialization
	void Start () 
	{
	
	}
	

	public void updateBar(float pValue)
	{
		value = pValue;

		float diff = max - min;
		if (diff == 0)
						return;

		// Example: min 0, max 200, value 50 gives 0.25; max equal to min returns early and leaves
		// the scale unchanged.
		float scale = (value - min) / diff;
		if (scale > 1)
			scale = 1;

		if(scale <=0)
			scale=0;

		iTween.ScaleTo (gameObject, new Vector3 (scale, transform.localScale.y, transform.localScale.z), 0.5f);

	}

	public void updateBar()
	{
		// Text such as "40+5" is read as 40, taking only the part before the first plus.
		if(valueText.text.Contains("+"))
		{
			value=float.Parse (valueText.text.Substring(0,valueText.text.IndexOf("+")));
		}
		else
		{
			value=float.Parse (valueText.text);
		}
	
		float diff = max - min;
		if (diff == 0)
			return;
		
		float scale = (value - min) / diff;
		if (scale > 1)
			scale = 1;
		
		// A value at or below min shows defaultScale instead of zero.
		if(scale <=0)
			scale=defaultScale;
		
		transform.localScale = new Vector3 (scale, transform.localScale.y, transform.localScale.z);
		
	}

	public void updateBar(bool inverse)
	{
		if(valueText.text.Contains("+"))
		{
			value=float.Parse (valueText.text.Substring(0,valueText.text.IndexOf("+")));
		}
		else
		{
			value=float.Parse (valueText.text);
		}
		
		float diff = max - min;
		if (diff == 0)
			return;
		
		float scale = (value - min) / diff;
		if (scale > 1)
			scale = 1;
		
		if(scale <=0)
			scale=0;
		
		// Inverted width: value at min gives 1 + defaultScale, value at max gives defaultScale.
		transform.localScale = new Vector3 (1 - scale +defaultScale, transform.localScale.y, transform.localScale.z);
		
	}
}
