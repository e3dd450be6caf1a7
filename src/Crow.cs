/*
 * Flies the object forward each frame while slowly turning toward a random point up to about 50
 * units around the target, re-picked every frame.
 */
using UnityEngine;

public class Crow : MonoBehaviour {

	public Transform target;
	public float speed = 2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
    
	    var toWanderPoint = target.position
	        + (Random.insideUnitSphere * 50)
	           + (Vector3.up * Random.Range(-50, 50))
	            - transform.position;
	    var forward = transform.forward;
	    var lookRotation = Quaternion.LookRotation(toWanderPoint);
	    transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 0.5f);
	    // Moves by forward divided by speed per frame, so a larger speed flies slower, and the
	    // pace depends on frame rate.
	    transform.position += forward / speed;
		
	}
}
