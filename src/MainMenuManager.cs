/*
 * Handles the main-menu buttons: quitting, opening external store pages, muting and unmuting,
 * showing or hiding the season panel, and unlocking the second season. Start asks AdsManager to
 * show a banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuManager : MonoBehaviour
{
    public GameObject seasonPanel;
    public GameObject Loading;
    public GameObject popup;
    public GameObject LOCK;
    public GameObject SeasonTwo;

    void Start()
    {
        AdsManager.instance.ShowBanner();
    }

    public void QuitBtnEvent()
    {
        Application.Quit();
    }

    public void MoreGamesEvent()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void RateUsButtonEvent()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void MuteEvent()
    {
        // Mute and unmute act on the AudioSource of the object tagged SoundManager and on the
        // AudioSource of its first child, so that object needs at least one child that has an
        // AudioSource.
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().enabled = false;
        GameObject.FindGameObjectWithTag("SoundManager").transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;
        
    }

    public void UnMuteEvent()
    {
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().enabled = true;
        GameObject.FindGameObjectWithTag("SoundManager").transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = true;
    }

    public void EnableSeasonPanel()
    {
        seasonPanel.SetActive(true);
    }

    public void DiableSeasonPanel()
    {
        seasonPanel.SetActive(false);
    }

    public void PlaySeasonOne()
    {
        // The scene load is requested before Loading is shown; both season buttons load build
        // index 3.
        SceneManager.LoadScene(3);
        Loading.SetActive(true);
    }

    public void PlaySeasonTwo()
    {
        SceneManager.LoadScene(3);
    }

    public void ShowPopup()
    {
        popup.SetActive(true);
    }

    public void UnlockSeason()
    {
        // With 2000 or more coins, the lock is hidden, the second-episode flag is set to 1, the
        // season button is enabled and the popup closes; otherwise the popup stays open.
        if(PrefsManager.GetCoinsValue() >= 2000)
        {
            LOCK.SetActive(false);
            PrefsManager.SetEpisodeValue(1);
            SeasonTwo.GetComponent<Button>().enabled = true;
            popup.SetActive(false);
        }
    }

    public void NoPopup()
    {
        popup.SetActive(false);
    }
}
