/*
 * Shows download progress for SceneToLoad on each GUI pass, then, once the scene is fully
 * streamed, waits out what remains of Delay and loads it. Start records the time, and downloaded
 * ensures the coroutine starts only once.
 */
using UnityEngine;
using System.Collections;

public class SplashLoading: MonoBehaviour 
{
	public float Delay; 
	public GUIStyle Style;
	public Rect Rect;
	public string SceneToLoad;
	private bool downloaded;
	
	private float startTime;
	
	// Use this for initialization
	void Start () 
	{
		startTime = Time.time;
	}
	
	void OnGUI()
	{
		
		if (downloaded == false)
		{
			float percentage = (Application.GetStreamProgressForLevel(SceneToLoad)*100);
		
			if (percentage < 100f) 
			{
				Menu.SetMiddleCenterMatrix();
				GUI.Label(Rect,"Downloading: " + percentage.ToString("#00") +"%", Style);
			}
			else 
			{
				downloaded = true;
				
				// Time already spent counts toward Delay: with Delay 3 and 1.2 s elapsed it waits
				// 1.8 s, and past Delay it clamps to 0.
				Delay = Delay - (Time.time - startTime);
				
				if (Delay < 0) {
					Delay = 0;
				}
				
				StartCoroutine(Loading());
			}
		}
	}
	
	IEnumerator Loading()
	{
		yield return new WaitForSeconds(Delay);
		Application.LoadLevel(SceneToLoad);
		
	}
}
