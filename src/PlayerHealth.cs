using UnityEngine;

/// <summary>
/// The vehicle's health, and the fire shown when it burns out on a failed level.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public int MPlayerHealth = 100;
    public GameObject fire;

    public void ResetHealth()
    {
        MPlayerHealth = 100;
        fire.SetActive(false);
    }
}
