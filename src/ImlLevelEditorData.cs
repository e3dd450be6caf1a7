using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map's levels, made with the level editor. Levels are numbered from 1.
/// </summary>
public class ImlLevelEditorData : ScriptableObject
{
    [Serializable]
    public class Level
    {
        public LevelData LevelData;
    }

    public List<Level> Levels = new List<Level>();

    public Level CurrentLevel { get; private set; }

    public void LoadLevel(int n)
    {
        CurrentLevel = Levels[n - 1];
        P_Levels.I.startingPosition.position = CurrentLevel.LevelData.StartPosition;
        P_Levels.I.startingPosition.rotation = Quaternion.Euler(CurrentLevel.LevelData.StartRotation);
    }
}
