using UnityEngine;

/// <summary>
/// Every changePeriod seconds, sends the next texture to each MoreGamesImageMenu under the menu,
/// wrapping to index 0 after the last.
/// </summary>
public class ImageChanger : MonoBehaviour {
	
	public string folder = "Graphics/MoreGames";
	public float changePeriod = 5;
	int current = -1;
	public Texture2D[] textures;
	
	private float nextActionTime = 0f;
	private void Update ()
	{
		if (Time.time > nextActionTime ) {
			// Adding the period to the previous deadline, not to Time.time, keeps the schedule
			// steady.
			nextActionTime += changePeriod;
			if(++current >= textures.Length)
				current = 0;
			
			var menus = Menu.Instance.gameObject.GetComponentsInChildren<MoreGamesImageMenu>();
			foreach(MoreGamesImageMenu menu in menus)
			{
				menu.ChangeTexture(textures[current]);
			}
		}
	}
}
