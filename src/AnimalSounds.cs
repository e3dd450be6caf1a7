using UnityEngine;

public class AnimalSounds : MonoBehaviour {

	//timer for random audio
	private float timeBetweenSounds;
	private float timer;
	//минимальное и максимальное время между звуками
	public float minTime;
	public float maxTime;
	
	public AudioClip[] sounds;
	// Update is called once per frame
	void  Update () {
		// Random.Range with ints 1 and 3 yields 1 or 2, so sounds needs at least three clips and
		// index 0 is never picked.
		int i = Random.Range(1,3);
		timer += Time.deltaTime;
		if (timer >= timeBetweenSounds)
		{
	   		GetComponent<AudioSource>().clip = sounds[i];
	    	audio.Play();
			//обнуляем таймер
			timer = 0;
			//выбираем рандомное время между звуками, чтобы не было однообразия
			timeBetweenSounds = Random.Range(minTime, maxTime);
		}
	}
	public void PlaySound()
	{
		int i = Random.Range(1,3);
		GetComponent<AudioSource>().clip = sounds[i];
	    audio.Play();
	}
}
