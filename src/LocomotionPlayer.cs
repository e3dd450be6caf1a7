using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animator))]

public class LocomotionPlayer : MonoBehaviour
{
	public GameObject currentHorse;
	public GameObject currentDoor;
	public bool atDoor;
	private Transform mountPoint;
	protected Animator animator;
	private bool _jump;
	private bool _getOnHorse;
	public bool ridingHorse;
	float speed;		// This is the main motion controller.
	float direction;	// It's a float value in [-1; 1] range which equals angle / 180.
	
	Locomotion locomotion;
	
	void Start ()
	{	
	animator = GetComponent<Animator>();
		locomotion = new Locomotion(animator);
	}
	
	void  Update ()
	{
		// Update parameters from input.
		if(animator && Camera.main)
		{
		_jump = Input.GetButton("Jump");
			// JoystickToEvents updates Speed/Direction based on input joystick position, root orientation and camera orientation.
			// Speed is in range [0; 1] and Direction is in [-1; 1] which is a convenient representation for BS values.
			// The continuous motion FSM state uses these parameters to update it's internal animation blend tree.
			JoystickToEvents.Do(transform, Camera.main.transform, ref speed, ref direction);
			// 6f - max speed
			// 180f - max turn angle
			locomotion.Do(speed * 6f, direction * 180f);
		}
		
		
		if(Input.GetKeyDown(KeyCode.E))
		{
			if(atDoor && currentDoor != null)
			{
				// Assumes the door object carries a DoorControl with teleportTo set. The player
				// moves before the cameras switch, and a missing camera returns from Update, which
				// skips the horse and dog checks this frame.
				Transform teleportTarget = currentDoor.GetComponent<DoorControl>().teleportTo;
				Camera enabledCam = currentDoor.GetComponent<DoorControl>().camToEnable;
				Camera disabledCam = currentDoor.GetComponent<DoorControl>().camToDisable;
				transform.position = teleportTarget.position;
				if(enabledCam != null)
					enabledCam.enabled = true;
				else return;
				if(disabledCam != null)
					disabledCam.enabled = false;
				else return;
			}
			else return;
		}
		
		//****************** For riding horses ********************
		
		Vector3 direct = transform.forward;
		// Casts from 1 unit above the pivot, straight ahead, up to 3 units. Only objects named
		// exactly "horse" or "dog" react.
		Vector3 origin = new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z);

		Ray ray = new Ray(origin,direct);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit,3.0f ))
		{
			if(hit.transform.gameObject.name == "horse")
			{
				currentHorse = hit.transform.gameObject;
				mountPoint = currentHorse.transform.Find("horseMountPoint");
				// GetKey, not GetKeyDown, as the frame E goes down returns above; once riding,
				// holding E starts no other getOnHorse coroutine.
				if(Input.GetKey(KeyCode.E) && !ridingHorse)
				{ 
					transform.position = mountPoint.position;
					transform.rotation = mountPoint.rotation;	
					ridingHorse = true;
					StartCoroutine(getOnHorse());
					_getOnHorse = true;		
				}
			}
			if(hit.transform.gameObject.name == "dog")
			{
				if(Input.GetKey(KeyCode.E))
				{
					hit.transform.gameObject.GetComponent<DogControl>().idling = false;
					hit.transform.gameObject.GetComponent<AnimalSounds>().PlaySound();
				}
			}
		}
		
		// Dismounting turns root motion back on and takes control away from the horse before
		// unparenting.
		if(ridingHorse)
		{
			if(Input.GetKey(KeyCode.F))
			{
				_getOnHorse = false;
				ridingHorse = false;
				animator.applyRootMotion = true;
				currentHorse.GetComponent<HorseControl>().canControll = false;
				transform.parent = null;
				StartCoroutine(getOffHorse());
			}
		}
	}
	
	/// <summary>
	/// Animator parameters are pushed here from the flags that Update last set.
	/// </summary>
	void FixedUpdate ()
	{
		animator.SetBool("Jump", _jump);
		animator.SetBool("OnHorse", _getOnHorse);	
	}
	
	/// <summary>
	/// The 1.6 s wait lets the mount animation play. Then, unless F got off meanwhile, the player
	/// is parented to the horse's backBone, raised 0.1 units and aligned to the saddle.
	/// </summary>
	IEnumerator getOnHorse ()
	{
		{
			yield return new WaitForSeconds (1.6f);
			if(!ridingHorse) yield break;
			animator.applyRootMotion = false;
			currentHorse.GetComponent<HorseControl>().canControll = true;
			transform.parent = currentHorse.GetComponent<HorseControl>().backBone.transform;
			transform.position = currentHorse.GetComponent<HorseControl>().backBone.transform.position;
			transform.position = new Vector3(transform.position.x, transform.position.y+0.1f, transform.position.z);
			transform.rotation = currentHorse.GetComponent<HorseControl>().horseSaddle.transform.rotation;
		}

	}
	
	/// <summary>
	/// This is a single Slerp step after 1.6 s. At 60 fps it covers about a sixth of the way to
	/// mountPoint (10 × 1/60).
	/// </summary>
	IEnumerator getOffHorse()
	{
		yield return new WaitForSeconds (1.6f);
		transform.position = Vector3.Slerp(transform.position,mountPoint.position,10*Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation,mountPoint.rotation,10*Time.deltaTime);
	}
	
	/// <summary>
	/// A doorway trigger sets the door that E uses, and leaving any doorway clears it.
	/// </summary>
	void OnTriggerEnter(Collider trigg)
    {
        if(trigg.gameObject.tag == "doorway")
        {
          	atDoor = true;
			currentDoor = trigg.gameObject;
        }

    }
	void OnTriggerExit(Collider trigg)
    {
    	if(trigg.gameObject.tag == "doorway")
        {
          	atDoor = false;
			currentDoor = null;
        }
    }
}
