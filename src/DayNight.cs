/*
 * Orbits this object around a pivot and eases the scene's lighting toward day or night targets.
 * Trigger objects named sunSet and sunRise flip the two flags. ChangeSky then copies the matching
 * targets each frame and moves the sun light intensity, skybox blend, water horizon color, ambient
 * light and fog color part of the way toward them.
 */
using UnityEngine;


public class DayNight : MonoBehaviour {
	
	public Material _skybox;
	public Material _waterMat;
	public GameObject _Sun;
	public GameObject _rotationPoint;
	
	public Color day;
	public Color night;
	public Color ambientColor;
	
	public Color riverDay;
	public Color riverNight;
	public Color riverColor;
	
	public Color dayFog;
	public Color nightFog;
	public Color newFog;
	
	public float _sunSpeed;
	public float smooth;
	public float newIntensity;
	
	public float curMaterialBlend;
	public float newMaterialBlend;
	
	public bool startTheNight;
	public bool startTheDay;
	
	// Use this for initialization
	void  Start (){
		newIntensity = 0.5f;
		ambientColor = day;
		newFog = dayFog;
		newMaterialBlend = 0;
		riverColor = riverDay;
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround(_rotationPoint.transform.position, -Vector3.right, _sunSpeed * Time.deltaTime);
				
		ChangeSky();
	}
	
	void ChangeSky()
	{
		// The triggers set one flag and clear the other. If neither flag is set, the day targets
		// from Start stay in place.
		if(startTheDay == true)
		{
		newIntensity = 0.5f;
		ambientColor = day;
		riverColor = riverDay;
		newFog = dayFog;
		newMaterialBlend = 0f;
		}
		if(startTheNight == true)
		{

		newIntensity = 0.0f;
		ambientColor = night;
		newFog = nightFog;
		newMaterialBlend = 1.0f;
		riverColor = riverNight;
		}

		// Each lerp closes Time.deltaTime * smooth of the remaining gap per frame; with smooth 1
		// at 60 fps that is about 1.7%, so values approach their targets without a fixed end time.
		_Sun.light.intensity = Mathf.Lerp(_Sun.light.intensity, newIntensity, Time.deltaTime * smooth);
		curMaterialBlend = Mathf.Lerp(curMaterialBlend, newMaterialBlend, Time.deltaTime*smooth);
		_waterMat.SetColor("_horizonColor",Color.Lerp(_waterMat.GetColor("_horizonColor"),riverColor, Time.deltaTime*smooth));
		_skybox.SetFloat("_Blend",curMaterialBlend);		
		RenderSettings.ambientLight = Color.Lerp (RenderSettings.ambientLight, ambientColor, Time.deltaTime*smooth);
		RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, newFog, Time.deltaTime*smooth);
	}
	
	/// <summary>
	/// Matches the trigger by object name, so a renamed trigger object no longer switches day or
	/// night.
	/// </summary>
	void OnTriggerEnter(Collider trigg)
    {
        if(trigg.gameObject.name == "sunSet")
        {
          	startTheNight = true; 
			startTheDay = false;
        }
		if(trigg.gameObject.name == "sunRise")
        {
          	startTheNight = false; 
			startTheDay = true;
        }
    }
}
