/*
 * Keeps the camera at a set height and distance behind or in front of the target, measured in the
 * target's own space, and eases its position and rotation toward that spot every frame.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
 {
 public Transform target;
 
 public float distance = 3.0f;
 public float height = 3.0f;
 public float damping = 5.0f;
 public bool smoothRotation = true;
 public bool followBehind = true;
 public float rotationDamping = 10.0f;
 // Update is called once per frame
 void Update ()
  {
    Vector3 wantedPosition;
    if(followBehind)
      wantedPosition = target.TransformPoint(0, height, -distance);
    else
      wantedPosition = target.TransformPoint(0, height, distance);
      
    // Closes Time.deltaTime * damping of the gap each frame; damping 5 at 60 fps closes about 8%.
    transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
    
    if (smoothRotation) 
    {
    // Uses target.up so the camera rolls with the target, in both branches.
    Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
      transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
    }
    else transform.LookAt (target, target.up);
    
  }
}
