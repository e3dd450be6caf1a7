using UnityEngine;

/// <summary>
/// Sound on or off, saved between runs, and the menu's click sound.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip Click;

    // Sound is on until the player turns it off.
    public bool On
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKeys.Sound, 1) == 1; }
        set
        {
            PlayerPrefs.SetInt(PlayerPrefsKeys.Sound, value ? 1 : 0);
            AudioListener.volume = value ? 1 : 0;
        }
    }

    void Awake()
    {
        Instance = this;
        AudioListener.volume = On ? 1 : 0;
    }

    public void PlayClick()
    {
        if (On)
        {
            audio.clip = Click;
            audio.Play();
        }
    }
}
