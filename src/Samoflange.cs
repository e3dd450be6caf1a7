using UnityEngine;

public class Samoflange : MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () {
		// Spins 30 degrees per second about local X, independent of frame rate.
		transform.Rotate (new Vector3(30.0f * Time.deltaTime, 0.0f, 0.0f));

	}
}
