using System;
using UnityEngine;

/// <summary>
/// One level of the map: where the vehicle starts, where it must park, and the time allowed.
/// </summary>
[Serializable]
public class LevelData
{
    public Vector3 StartPosition;
    public Vector3 StartRotation;
    public Vector3 ParkingPosition;
    public float TimeLimit = 60;
}
