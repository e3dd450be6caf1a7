/*
 * Deactivates its GameObject in Awake unless the running platform is listed in Platforms.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformDependent : MonoBehaviour
{
    // Use this to emulate the selected platform in the editor
    public const RuntimePlatform EditorEmulatedPlatform = RuntimePlatform.Android;

    public List<RuntimePlatform> Platforms = new List<RuntimePlatform>();

    void Awake()
    {
        // In the editor, listing EditorEmulatedPlatform keeps the object: with only Android
        // listed, the editor keeps it and an iOS build disables it.
        if (Application.isEditor &&  Platforms.Contains(EditorEmulatedPlatform))
        {
            return;
        }

        if (!Platforms.Contains(Application.platform))
        {
            gameObject.SetActive(false);
        }
    }
}
