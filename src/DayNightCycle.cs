/*
 * Tints listed materials and four terrain channel colours for a time of day, and runs in edit mode
 * too. setTime stores an hour from 0 to 24, and reading Timeline pushes that hour to the sky
 * manager and yields the hour divided by 24. SetSceneMaterials turns sky updating on, recolours
 * the materials, and turns it off again 0.8 seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class DayNightCycle : MonoBehaviour {

	public List <mMaterialColor> generalMaterialData;
	public mTerrainShaderColors terrainMaterialData;
	public Material terrainMat;
    public uSkyManager _uSkyManager;
    [Range(0,24)]
    public float DayNightSlider;

    /// <summary>
    /// Reading this property has a side effect: it writes the slider hour into the assigned sky
    /// manager's timeline.
    /// </summary>
    private float Timeline
    {
        get
        {
          _uSkyManager.Timeline = DayNightSlider;
          return DayNightSlider / 24;
        }
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	Color GetNewColor(mColorValues colValues, float _dayNightValue){

		Color resultingColor = Color.black;

		// Each half of the day is rescaled to 0..1: 0.25 blends start toward peak by 0.5, 0.5 is the
		// peak, and 0.75 blends peak toward end by 0.5. Color.Lerp clamps t to the range 0 to 1.
		if (_dayNightValue <= 0.5f) {
			resultingColor = Color.Lerp (colValues.colorStartValue, colValues.colorPeakValue, _dayNightValue * 2);
		} else {
			resultingColor = Color.Lerp (colValues.colorPeakValue, colValues.colorEndValue, (_dayNightValue - 0.5f) * 2);
		}

		return resultingColor;
	}

    public void setTime(float time)
    {
        DayNightSlider = time;
        SetSceneMaterials(Timeline);
    }

    void disbaleSkyUpdate()
    {
        uSkyManager.instance.SkyUpdate = false;
    }
	public void SetSceneMaterials(float DayTimeVal){

        // Uses the static sky manager instance, not the _uSkyManager field that the Timeline
        // getter writes.
        uSkyManager.instance.SkyUpdate = true;
		foreach (mMaterialColor mCol in generalMaterialData) {
			mCol.Mat.color = GetNewColor (mCol.colorValues, DayTimeVal);
		}



		// Terrain tinting is skipped when no terrain material is assigned.
		if (terrainMat != null) {
			terrainMat.SetColor ("_AlphaChannelColor", GetNewColor( terrainMaterialData.AlphaChannelColor, DayTimeVal));
			terrainMat.SetColor ("_BlueChannelColor", GetNewColor( terrainMaterialData.BlueChannelColor, DayTimeVal));
			terrainMat.SetColor ("_GreenChannelColor", GetNewColor( terrainMaterialData.GreenChannelColor, DayTimeVal));
			terrainMat.SetColor ("_RedChannelColor", GetNewColor( terrainMaterialData.RedChannelColor, DayTimeVal));
		}
        // Invoke looks the method up by its name string, so renaming disbaleSkyUpdate stops the
        // reset without any compile error.
        Invoke("disbaleSkyUpdate",0.8f);
    }
}
