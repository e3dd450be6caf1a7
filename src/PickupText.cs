using UnityEngine;
using System.Collections;

/// <summary>
/// Shows its text for one second when something is picked up.
/// </summary>
public class PickupText : ALRORIOSingleton<PickupText>
{
    public GameObject Text;

    public void ShowPickup()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        Text.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Text.SetActive(false);
    }
}
