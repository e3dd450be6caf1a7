// Stand-in for the vehicle physics package: a plain car that drives its Rigidbody forward at
// motorInput times topSpeed, stands while a brake is held, and turns by steerInput while it moves.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public bool readUserInput;
    public float steerInput;
    public float motorInput;
    public float brakeInput;
    public float handbrakeInput;
    public int gearInput;

    public float topSpeed = 10;
    public float turnSpeed = 60;

    void FixedUpdate()
    {
        if (readUserInput)
        {
            float vertical = Input.GetAxis("Vertical");
            motorInput = Mathf.Max(vertical, 0);
            brakeInput = Mathf.Max(-vertical, 0);
            handbrakeInput = Input.GetButton("Jump") ? 1 : 0;
        }

        float speed = brakeInput > 0 || handbrakeInput > 0 ? 0 : motorInput * topSpeed;
        if (speed > 0)
            transform.Rotate(new Vector3(0, steerInput * turnSpeed * Time.deltaTime, 0));
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
    }

    public void StopCar()
    {
        motorInput = 0;
        steerInput = 0;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
