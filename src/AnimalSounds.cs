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
		// Random.Range with ints excludes the max, so any clip of sounds can be picked.
		int i = Random.Range(0,sounds.Length);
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
		int i = Random.Range(0,sounds.Length);
		GetComponent<AudioSource>().clip = sounds[i];
	    audio.Play();
	}
}
