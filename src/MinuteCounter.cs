using UnityEngine;

/// <summary>
/// Times the round while enabled; the level fails once its time limit has passed.
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{
    public float time;
    public float analyticsTime;
    LevelData _level;

    public void StartTimer(LevelData level)
    {
        _level = level;
        time = 0;
    }

    public void ResetAnalyticsTimer()
    {
        analyticsTime = 0;
    }

    void Update()
    {
        time += Time.deltaTime;
        analyticsTime += Time.deltaTime;
        // OnFail disables the player, and with it this counter, so it fails only once.
        if (_level != null && time > _level.TimeLimit)
            GameManager.I.OnFail();
    }
}
