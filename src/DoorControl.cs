using UnityEngine;

/// <summary>
/// Holds the data LocomotionPlayer reads when E is pressed in a doorway.
/// </summary>
public class DoorControl : MonoBehaviour {
	public Transform teleportTo;
	public Camera camToEnable;
	public Camera camToDisable;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
