// Stand-in for the ad service (not rebuilt): it only keeps whether the banner shows and how many
// interstitials were shown, and logs them.
using UnityEngine;

public class AdManager : ALRORIOSingleton<AdManager>
{
    public bool BannerShown;
    public int InterstitialsShown;

    public void ShowBanner()
    {
        BannerShown = true;
        Debug.Log("Ad: banner shown");
    }

    public void HideBanner()
    {
        BannerShown = false;
        Debug.Log("Ad: banner hidden");
    }

    public void DisplayInterstitial()
    {
        InterstitialsShown++;
        Debug.Log("Ad: interstitial shown");
    }
}
