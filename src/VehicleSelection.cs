using UnityEngine;

/// <summary>
/// The vehicles the player can choose from; the choice is saved in the garage.
/// </summary>
public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
    public GameObject[] vehicles;

    public GameObject SelectedVehicle
    {
        get { return vehicles[PlayerPrefs.GetInt(PlayerPrefsKeys.GarageSelectedCar, 0)]; }
    }

    public void PlaceVehicleAtStartingPosition()
    {
        SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
        SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.rotation;
    }

    public void EnableSelectedVehicle()
    {
        foreach (GameObject vehicle in vehicles)
        {
            vehicle.SetActive(vehicle == SelectedVehicle);
        }
    }
}
