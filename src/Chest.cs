/*
 * Opens a chest when the tagged player presses E within 2 units, and closes it once the player is
 * more than 3 units away. The gap between 2 and 3 keeps it from flipping open and shut at one
 * distance. The empty flag makes only the first opening spawn loot.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

	
	private bool chestOpened = false;
	private bool empty;
	private GameObject objPlayer;
	private int goldCount;
	public GameObject loot;
	
	// Use this for initialization
	void Start () {
	 objPlayer = GameObject.FindWithTag("Player");
	animation.Play ("chestIdle");
	animation["chestClose"].wrapMode = WrapMode.ClampForever;
	animation["chestOpen"].wrapMode = WrapMode.ClampForever; 	
	}
	
	// Update is called once per frame
	void Update () {
		if(objPlayer != null)
		{
		float dist = Vector3.Distance(transform.position, objPlayer.transform.position);
		if (Input.GetKeyDown(KeyCode.E) && !chestOpened && dist <= 2)
		{
			animation.CrossFade("chestOpen");
			chestOpened = true;
			if(!empty)
			{
				Spawning();
				empty = true;
				
			}
		}
		if (dist > 3 && chestOpened)
		{
			animation.CrossFade("chestClose");
			chestOpened = false;
		}
		}
		else return;
			}
			
	void Spawning()
	{
		// Random.Range with ints excludes the max, so 1 to 9 loot copies spawn, each within 4
		// units horizontally and placed at the chest's height.
		goldCount = Random.Range(1,10);
		for(int i= 0; i < goldCount; i++)
		{
		Vector3 pos = transform.position + Random.insideUnitSphere * 4;
		Instantiate(loot, new Vector3(pos.x, transform.position.y, pos.z), Quaternion.identity);
		}
	}
}
