using UnityEngine;

/// <summary>
/// Stars for a won level: 3 within a third of its time limit, 2 within two thirds, else 1. Each
/// level's best is saved.
/// </summary>
public class ScoreSystem : MonoBehaviour
{
    const string STARS_STRING = "LevelStars";

    public int stars;

    public void ScoreWorkOutNew()
    {
        float limit = P_Levels.I.GetCurrentLevelData().TimeLimit;
        float time = MinuteCounter.I.time;
        stars = time <= limit / 3 ? 3 : time <= limit * 2 / 3 ? 2 : 1;

        string key = STARS_STRING + P_Levels.I.lastLevelPlayed;
        if (stars > PlayerPrefs.GetInt(key))
            PlayerPrefs.SetInt(key, stars);
    }

    public int TotalStars
    {
        get
        {
            int total = 0;
            for (int level = 1; level <= P_Levels.I.AllStarsAvailable / 3; ++level)
                total += PlayerPrefs.GetInt(STARS_STRING + level);
            return total;
        }
    }
}
