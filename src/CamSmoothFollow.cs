using UnityEngine;

/// <summary>
/// The vehicle camera. Setting reset makes it jump to its follow position in the next frame
/// instead of easing there.
/// </summary>
public class CamSmoothFollow : cameraFollow
{
    public static CamSmoothFollow I;

    public bool reset;

    void Awake()
    {
        I = this;
    }

    void LateUpdate()
    {
        if (reset && target)
        {
            transform.position = target.TransformPoint(0, height, followBehind ? -distance : distance);
            transform.rotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            reset = false;
        }
    }
}
