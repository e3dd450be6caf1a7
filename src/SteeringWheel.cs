using UnityEngine;

/// <summary>
/// The on-screen steering wheel: while enabled it turns with the Horizontal axis and steers the car.
/// </summary>
public class SteeringWheel : ALRORIOSingleton<SteeringWheel>
{
    public float maxAngle = 450;
    public float angle;

    void Update()
    {
        angle = Input.GetAxis("Horizontal") * maxAngle;
        ReferenceManager.I.carControl.steerInput = angle / maxAngle;
    }

    public void ResetWheel()
    {
        angle = 0;
        ReferenceManager.I.carControl.steerInput = 0;
    }
}
