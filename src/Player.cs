using UnityEngine;

/// <summary>
/// The vehicle's pose when the scene starts, for vehicle selection to put it back.
/// </summary>
public class Player : MonoBehaviour
{
    public Vector3 startingPos;
    public Quaternion startingRot;

    void Awake()
    {
        startingPos = transform.position;
        startingRot = transform.rotation;
    }
}
