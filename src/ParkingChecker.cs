using UnityEngine;

/// <summary>
/// Wins the level once the vehicle has stood still in the level's parking spot for standTime.
/// </summary>
public class ParkingChecker : ALRORIOSingleton<ParkingChecker>
{
    public float radius = 1.5f;
    public float standTime = 1.0f;
    float _stood;

    public void ResetChecker()
    {
        _stood = 0;
    }

    void Update()
    {
        GameObject vehicle = ReferenceManager.I.player;
        Vector3 spot = P_Levels.I.GetCurrentLevelData().ParkingPosition;
        bool parked = Vector3.Distance(vehicle.transform.position, spot) <= radius
            && vehicle.GetComponent<Rigidbody>().velocity.magnitude < 0.1f;

        _stood = parked ? _stood + Time.deltaTime : 0;
        if (_stood >= standTime)
            GameManager.I.OnWin();
    }
}
