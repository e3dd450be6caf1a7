using UnityEngine;

public class LightFlickering : MonoBehaviour {
	
	public float smooth;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(light.enabled)
		{
			// Eases toward a fresh random target in 0.2 to 1.0 each frame, which makes the light
			// flicker.
			light.intensity = Mathf.Lerp(light.intensity, Random.Range(0.2f, 1.0f), Time.deltaTime*smooth );
			}
		else
		return;
	}
}
