/*
 * Cycles a skybox tint and an ocean top colour through six named presets, one step per click, and
 * shows each preset's name on a label. Start applies the current preset, and OnClick advances the
 * shared index and reapplies it through setEnv.
 */
using UnityEngine;

public class TempEnvColor : MonoBehaviour 
{
	public Material matOcean, matSkybox;
	public UILabel dispName;

	/// <summary>
	/// Static, so every instance and any reloaded scene share one index; it starts at 1 (sunny) and
	/// stays in 0..5.
	/// </summary>
	private static int curr = 1;
	/// <summary>
	/// Divisor that turns 0–255 channel values into Unity's 0–1 colour range, e.g. 128/255 ≈ 0.502.
	/// </summary>
	private float div = 255.0f; 
	private int totalShades = 6;

	void Start () 
	{
		setEnv ();	
	}
	
	void OnClick()
	{
		// Wraps after the last preset: from 5, (5 + 1) % 6 = 0, which falls to the default night
		// case.
		curr = (curr + 1) % totalShades;
		setEnv ();
	}

	void setEnv()
	{
		switch(curr)
		{
		  case 1: matSkybox.SetColor ("_Tint", new Color (128.0f/div, 128.0f/div, 128.0f/div, 1.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (64.0f / div, 128.0f / div, 192f / div, 1.0f)); 
				  dispName.text = "sunny";
				  break;
		  
		  case 2: matSkybox.SetColor ("_Tint", new Color (180.0f/div, 119.0f/div, 119.0f/div, 1.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (158.0f / div, 100.0f / div, 100.0f / div, 1.0f)); 
				  dispName.text = "devils evening";
				  break;

		  case 3: matSkybox.SetColor ("_Tint", new Color (197.0f/div, 151.0f/div, 106.0f/div, 1.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (188.0f / div, 161.0f / div, 124.0f / div, 1.0f)); 
				  dispName.text = "pale water";
				  break;

		  case 4: matSkybox.SetColor ("_Tint", new Color (31.0f/div, 114.0f/div, 184.0f/div, 1.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (36.0f / div, 58.0f / div, 176.0f / div, 1.0f)); 
				  dispName.text = "open ocean";
				  break;

          case 5: matSkybox.SetColor ("_Tint", new Color (193.0f/div, 124.0f/div, 60.0f/div, 1.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (193.0f / div, 124.0f / div, 60.0f / div, 1.0f)); 
				  dispName.text = "dusk";
				  break;

		  // Reached for index 0; both colours become fully transparent black.
		  default: matSkybox.SetColor ("_Tint", new Color (0.0f, 0.0f, 0.0f, 0.0f)); 
				  matOcean.SetColor ("_TopColor", new Color (0.0f, 0.0f, 0.0f, 0.0f));
				  dispName.text = "night";
				  break;
		}
	}
}
