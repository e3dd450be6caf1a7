// Stand-in for the analytics service (not rebuilt): Init only marks it started, once, and logs it.
using UnityEngine;

public class AnalyticsManager : ALRORIOSingleton<AnalyticsManager>
{
    public bool Started;

    public void Init()
    {
        if (Started) return;
        Started = true;
        Debug.Log("Analytics: started");
    }
}
