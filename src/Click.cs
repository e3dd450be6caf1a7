/*
 * Opens a fixed web page in the browser when this object's collider is clicked.
 */
using UnityEngine;

public class Click : MonoBehaviour 
{
	public void OnMouseDown()
	{
		Application.OpenURL("http://www.games-portal.example/?utm_source=FOREST_CARGO_3D&utm_medium=CPC&utm_term=FOREST_CARGO_3D&utm_content=PRELOADER&utm_campaign=FOREST_CARGO_3D");
	}
}
