using UnityEngine;

public class Crow : MonoBehaviour {

	public Transform target;
	public float speed = 2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
    
	    // Aims each frame at a new random point around target, and the slow Slerp turns this into
	    // wandering. It moves 1/speed units per frame.
	    var linq = target.position
	        + (Random.insideUnitSphere * 50)
	           + (Vector3.up * Random.Range(-50, 50))
	            - transform.position;
	    var point = transform.forward;
	    var angleL = Quaternion.LookRotation(linq);
	    transform.rotation = Quaternion.Slerp(transform.rotation, angleL, Time.deltaTime * 0.5f);
	    transform.position += point / speed;
		
	}
}
