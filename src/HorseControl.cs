using UnityEngine;

/// <summary>
/// The horse walks with Vertical and turns with Horizontal while its rider has control.
/// </summary>
public class HorseControl : MonoBehaviour
{
    public bool canControll;
    public GameObject backBone;
    public GameObject horseSaddle;
    public float speed = 4;
    public float turnSpeed = 90;

    void Update()
    {
        if (canControll)
        {
            transform.Rotate(new Vector3(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0));
            GetComponent<CharacterController>().Move(transform.forward * Input.GetAxis("Vertical") * speed * Time.deltaTime);
        }
    }
}
