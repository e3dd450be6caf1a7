/*
 * Runs from the splash: Game loads by 3.1 s, then analytics and the banner start, and one
 * interstitial shows within 3 more seconds.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashLoadsGameAndTheManagersStart()
    {
        Load("Splash");
        Assert.Equal("Splash", Application.loadedLevelName);
        Run(3.1f);
        Assert.Equal("Game", Application.loadedLevelName);
        Run(0.1f);
        Assert.True(AnalyticsManager.I.Started);
        Assert.True(AdManager.I.BannerShown);
        Assert.Equal(0, AdManager.I.InterstitialsShown);
        Run(3);
        Assert.Equal(1, AdManager.I.InterstitialsShown);
        AssertNoException();
    }
}
