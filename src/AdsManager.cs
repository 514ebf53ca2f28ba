using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the game's ads; set when it wakes and kept across scenes.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner()
    {
        Advertisement.Banner.Show("banner");
    }

    public void ShowInterstitial()
    {
        Advertisement.Show("interstitial");
    }

    public void ShowAd()
    {
        Advertisement.Show("video");
    }

    public void ShowChartboost()
    {
        Advertisement.Show("chartboost");
    }
}
