using UnityEngine;

/// <summary>
/// Sits on the object tagged "SoundManager", whose AudioSource plays the music and whose first
/// child's plays the effects; set when it wakes and kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowAds()
    {
        AdsManager.instance.ShowInterstitial();
    }
}
