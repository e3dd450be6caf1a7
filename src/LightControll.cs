/*
 * Switches every object named Point light on when the DayNight target intensity on sun is under
 * 0.1, and off when it is over 0.2. Each light waits up to a second after the previous one, so
 * they change one by one; between 0.1 and 0.2 nothing starts.
 */
using UnityEngine;
using System.Collections;

public class LightControll : MonoBehaviour {
	
	public GameObject sun;
	public float currentSunIntensity;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		currentSunIntensity = sun.GetComponent<DayNight>().newIntensity;
		if(currentSunIntensity < 0.1f)
		{
			// This check runs every frame, so while the target stays below 0.1 a new coroutine
			// starts each frame, each scanning all scene objects again.
			StartCoroutine(turnOnTheLight());
		}
		if(currentSunIntensity > 0.2f)
		{
			StartCoroutine(turnOffTheLight());
		}
	}
	
	 IEnumerator  turnOnTheLight (){
		var gameObjs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach(GameObject gameObj  in gameObjs)
		{
		if(gameObj.name == "Point light")
			{
				yield return new WaitForSeconds(Random.Range(0.0f,1f));
				gameObj.light.enabled = true;
			}
		}
	}
	IEnumerator  turnOffTheLight (){
		var gameObjs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach(GameObject gameObj  in gameObjs)
		{
		if(gameObj.name == "Point light")
			{
				yield return new WaitForSeconds(Random.Range(0.0f,1f));
				gameObj.light.enabled = false;
			}
		}
	}
}
