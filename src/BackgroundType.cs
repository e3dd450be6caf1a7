/*
 * Serializable enum of background choices; MoreGamesImageMenu pairs CustomBackground with its own
 * texture.
 */
using System;

[Serializable]
public enum BackgroundType
{
    NoBackground = 0,
    NormalBackground = 1,
    LevelBackground = 2,
    CustomBackground = 3
}
