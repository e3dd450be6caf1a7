/*
 * Makes a companion follow the object tagged Player, using a CharacterController. A coroutine
 * started in Start runs the current state once per frame, and FixedUpdate passes speed to the
 * Animator. Beyond 30 units the dog enters Idle, which sets idling; Moving does nothing while
 * idling is true.
 */
using UnityEngine;
using System.Collections;

public class DogControl : MonoBehaviour
{
    private enum State
    {
        Idle,
        Follow
    } private State state;

    bool alive = true;
    public bool idling = false;
    public float gravity = 10;
    private CharacterController charContrl;

    private Vector3 target;

    public float speed = 6;
    private Vector3 moveDirection = Vector3.zero;
	protected Animator animator;
    private Vector3 lookDirection;
	GameObject Player;

    IEnumerator FSMach()
    {
        while(alive)
        {
            switch(state)
            {
                case State.Idle:
                    Idle();
                    break;
                case State.Follow:
                    Follow();
                    break;
            }
            yield return null;
        }
    }
	
    void Start()
    {
        animator = GetComponent<Animator>();
        charContrl = GetComponent<CharacterController>();
        Player = GameObject.FindGameObjectWithTag("Player");
        state = State.Follow;
        StartCoroutine("FSMach");
    }
	
    void Update()
    {
		
    }
	
    /// <summary>
    /// On the first call idling is still false, so the state goes straight back to Follow. Because
    /// idling is then set, Moving stays frozen. Later calls with idling already true keep the dog
    /// in Idle at speed 0, until LocomotionPlayer clears idling when E is pressed at the dog.
    /// </summary>
    void  Idle()
    {
		speed = 0;
        if(!idling)
        {
            state = State.Follow;
        }
        idling = true;
		
	}
    private void Follow()
    {
    	target = Player.transform.position;
    	Moving();
    	// Moving runs before these checks, so each frame moves with the previous frame's speed.
    	// Under 5 units the dog stops, up to 10 it walks at 3, and beyond that it runs at 6. At 12
    	// units, for example, the first check gives 3 and the second raises it to 6.
    	if((Player.transform.position - transform.position).magnitude < 5)
    	{
    		speed = 0;
    	}
    	else speed = 3;
    	
    	if((Player.transform.position - transform.position).magnitude > 10)
    	{
    		speed = 6;
    	}
    	
    	if((Player.transform.position - transform.position).magnitude > 30)
    	{
    		state = State.Idle;
    	}
    }

    private void Moving()
    {

        if(!idling)
        {
            moveDirection = gameObject.transform.TransformDirection(Vector3.forward);
           	// The gravity term gets an extra factor of 10 and is then scaled by speed along with
           	// the forward motion, so with speed 0 the dog gets no vertical move either.
           	moveDirection.y -= gravity * Time.deltaTime*10;
            charContrl.Move(moveDirection * speed*Time.deltaTime);
            lookDirection = target - transform.position;
            // Zeroing y keeps the turn around the vertical axis only.
            lookDirection.y = 0;
            Quaternion rotation = Quaternion.LookRotation(lookDirection);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*3f);
        }
    }
	
	void FixedUpdate ()
	{
		animator.SetFloat("Speed", speed);
	}
}
