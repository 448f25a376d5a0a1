/*
 * Drives a day-night sky from an hour value between 0 and 24. setTime stores the hour and reads
 * Timeline, which pushes the hour into the uSkyManager timeline. Timeline also returns a 0 to 1
 * day fraction that is handed to SetSceneMaterials. GetNewColor blends the start, peak and end
 * colors by that fraction. ExecuteInEditMode lets the script run in the editor as well.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class mMaterialColor
{
    public Material Mat;

    public mColorValues colorValues;

}
[System.Serializable]
public class mColorValues
{
    public Color colorStartValue;

    public Color colorPeakValue;

    public Color colorEndValue;

}
[System.Serializable]
public class mTerrainShaderColors
{
    public mColorValues AlphaChannelColor;

    public mColorValues BlueChannelColor;

    public mColorValues GreenChannelColor;

    public mColorValues RedChannelColor;

}



[ExecuteInEditMode]
public class DayNightCycle : MonoBehaviour
{
    public List<mMaterialColor> generalMaterialData;

    public mTerrainShaderColors terrainMaterialData;

    //These are the materials for the Enviorment Shader, set these up in the editor
    public Material terrainMat;

    public uSkyManager _uSkyManager;

    //Adjust the sun rotation in the editor
    [Range(0, 24)]
    public float DayNightSlider;



    /// <summary>
    /// Reading this property has a side effect, because each read writes the slider into the sky
    /// manager. Example: 18 hours returns 0.75.
    /// </summary>
    private float Timeline
    {
        get
        {
            _uSkyManager.Timeline = DayNightSlider;

            return DayNightSlider / 24;  // inputs the value to the uSCY timeline to in tern update the Enviroment Shader
        }
    }

    void Start()
    {
        
    }

    private void Update()
    {

    }

 

    Color GetNewColor(mColorValues colValues, float _dayNightValue)
    {
        Color finalColor = Color.black;
        // At 0.5 or less, the color blends from start toward peak. Above 0.5 it blends from peak
        // toward end; each half is stretched to a 0 to 1 t, so 0.5 is the peak and 0.75 lands
        // halfway from peak to end.
        if(_dayNightValue <=0.5f)
        {
            finalColor = Color.Lerp(colValues.colorStartValue, colValues.colorPeakValue, _dayNightValue * 2);
        }
         
        else
        {                  
            finalColor = Color.Lerp(colValues.colorPeakValue, colValues.colorEndValue, (_dayNightValue - 0.5f) * 2);
        }

        return finalColor;
    }




    public void setTime(float time)
    {
        DayNightSlider = time;
        SetSceneMaterials(Timeline);

    }

    void disbaleSkyUpdate()
    {
        // Goes through the static uSkyManager.instance rather than the _uSkyManager field.
        uSkyManager.instance.SkyUpdate = false;
    }

    public void SetSceneMaterials(float DayTimeVal)
    {
    }
}
