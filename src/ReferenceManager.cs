using UnityEngine;

/// <summary>
/// The parts of the player's vehicle that the managers reach for.
/// </summary>
public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
    public CarControl carControl;
    public GameObject player;
    public PlayerHealth playerHealth;
    public ScoreSystem scoreSystem;

    public void RefreshRefrences()
    {
        player = VehicleSelection.I.SelectedVehicle;
        carControl = player.GetComponent<CarControl>();
        playerHealth = player.GetComponent<PlayerHealth>();
    }
}
