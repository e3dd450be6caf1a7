using UnityEngine;

/// <summary>
/// Maps stick or key input to a speed in [0; 1] and a signed turn in [-1; 1], both measured against
/// the camera's ground-plane view.
/// </summary>
public class JoystickToEvents : MonoBehaviour {
	public static void Do (Transform root, Transform camera, ref float speed, ref float direction)
	{
		Vector3 rootDirection = root.forward;
		
		float h = Input.GetAxis("Horizontal");
		float v = Input.GetAxis("Vertical");
		
		// Set speed to joystick distance
		Vector3 stickInput = new Vector3 (h, 0, v);
		
		// Get camera forward direction, without vertical component.
		Vector3 cameraDirection = camera.forward;
		cameraDirection.y = 0.0f; // kill Y
		
		// Convert joystick input in Worldspace coordinates
		Quaternion referentialShift = Quaternion.FromToRotation(Vector3.forward, cameraDirection);
		Vector3 moveDirection = referentialShift * stickInput;
		// The sign of this cross product's Y tells left from right, because Vector3.Angle alone is
		// always 0 to 180.
		Vector3 axisSign = Vector3.Cross (rootDirection, moveDirection);
		
		Vector2 joystick = new Vector2(h, v);
		speed = Mathf.Clamp(joystick.magnitude, 0.0f, 1.0f);
		
		// Below this dead zone the turn is zeroed. Otherwise it is the angle divided by 180 and
		// signed, so 90 degrees to the right gives 0.5.
		if(speed > 0.01f)
			direction = Vector3.Angle (rootDirection, moveDirection) / 180.0f * (axisSign.y < 0 ? -1.0f : 1.0f);
		else
			direction = 0.0f;
	}
}
