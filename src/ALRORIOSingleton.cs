using UnityEngine;

/// <summary>
/// Gives the scene's one instance of T through I. It is looked up when first asked, and again once
/// that instance has been destroyed.
/// </summary>
public class ALRORIOSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T I
    {
        get
        {
            if (_instance == null)
                _instance = (T)FindObjectOfType(typeof(T));
            return _instance;
        }
    }
}
