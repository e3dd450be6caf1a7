/*
 * Makes an animal wander near its spawn point, using a coroutine that runs one state per frame.
 * Search walks toward random nearby points and switches to Idle after a random number of
 * retargets, or to BackHome once it is more than 10 units from home. BackHome walks to the spawn
 * point and then idles. Idle counts idlingTime down, and Moving only moves while idling is false.
 */
using UnityEngine;
using System.Collections;

public class FSM : MonoBehaviour {

	private float timeCheck;
	private bool idling;

	public bool  iamACow;
	public float gravity = 10;

	float speed = 6;
	float timer = 1;
	float idlingTime = 5;
	public float idleTimeReset = 5;
	
	bool alive = true;

	Vector3 homePosition;
	Vector3 target;
	Vector3 moveDirection = Vector3.zero;
	Vector3 lookDirection;
	
	private CharacterController charContrl;
	
	private enum State {
		Idle,
		Search,
		BackHome
	}

	private State state;
	
	 
	void Awake () {
		homePosition = transform.position;

		}
	
	IEnumerator FSMach()
	{
		while (alive)
		{
			switch (state)
			{
			case State.Search:
					Search();
					break;
				case State.Idle:
					Idle();
					break;
			case State.BackHome:
					BackHome();
					break;
			}
			yield return null;
		}
	}
	
	void Start () {
		timeCheck = Time.time;
		charContrl = GetComponent<CharacterController>();
		state = State.Search;
		StartCoroutine("FSMach");
		}
	
	void Search () {

	speed = 2;
		Moving();
		if((homePosition - transform.position).magnitude > 10)
		{
			idling = false;
			state = State.BackHome;

		}
		// Random.Range with ints excludes the max, so a new target comes after 1 to 4 seconds,
		// with the threshold rerolled every frame. Timer counts the retargets.
		if(Time.time - timeCheck > Random.Range(1,5)) 
		{
			// Assigning to Vector2 drops the sphere point's z, so its x and y become x and z
			// offsets of up to 10 units.
			Vector2 new_position = Random.insideUnitSphere * 10;
			target = new Vector3(new_position.x, target.y, new_position.y) + transform.position;
			timeCheck = Time.time;
			timer = timer + 1;
			
		}
		
		// The threshold is rerolled each frame from 1 to 9. At timer 3, for example, a roll of 1
		// or 2 ends the search.
		if(timer > Random.Range(1,10))

		{ 
			state = State.Idle;
			idling = true;
			timer = 0;
		}
	}
	
	void Idle ()
	{

		
		if (idling)
		{
			// Any overshoot below zero is clamped to exactly 0 so the equality test can fire.
			// Later idles then start from idleTimeReset rather than the initial 5.
			if(idlingTime > 0)
			{
				idlingTime -= Time.deltaTime;
			}
			if(idlingTime < 0)
			{
				idlingTime = 0;
			}
			if(idlingTime == 0)
			{
				idling = false;
				state = State.Search;
				idlingTime = idleTimeReset;
				speed = 2;
			}
		}
		
	}
	void BackHome() { 		
		speed = 2;
		target = homePosition; 
		Moving();

 		if((homePosition - transform.position).magnitude <= 1)
		{
			state = State.Idle;
			idling = true;
		}
	}

	
	void Moving()
	{
		if(!idling)
		{
			moveDirection = gameObject.transform.TransformDirection(Vector3.forward);
	
	    	moveDirection.y -= gravity * Time.deltaTime *10;
	
			charContrl.Move(moveDirection * speed*Time.deltaTime);
		
			lookDirection = target - transform.position;
		
			lookDirection.y = 0;
	    
			Quaternion rotation = Quaternion.LookRotation(lookDirection);
			
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*3f);
		}
		
		}
	// Update is called once per frame
	void Update () {
	
		// Every state leaves speed at 2, so walk is crossfaded each frame. While idling, eat is
		// issued after it in the same frame.
		if (GetComponent<Animation>().enabled)
		{
			if(speed == 2)
			{
				animation.CrossFade("walk");
				if(iamACow) 
				{
					animation["walk"].speed = 2;
				}
			}
		if (idling)
		animation.CrossFade("eat");

		}
		else return;
	}
}
