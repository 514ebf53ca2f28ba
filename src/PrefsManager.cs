/*
 * Wraps PlayerPrefs in static get/set pairs, one pair per saved integer, each keyed by one of the
 * string constants below. Each getter returns a default when its key has never been written. The
 * other screens use these methods for level progress, coins, ad and cutscene flags, episode state
 * and per-dog ownership.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour
{
    /// <summary>
    /// Renaming any of these key strings hides existing saved values, because the getters would
    /// then fall back to their defaults.
    /// </summary>
    public const string level = "LEVEL";
    public const string levelUnlimited = "LEVELUNLIMITED";
    public const string selectedDog = "SELECTEDDOG";
    public const string coinsEarned = "COINSEARNED";
    public const string goldEarned = "GOLDEARNED";
    public const string ShowAds = "ShowAds";
    public const string dogOne = "DogOne";
    public const string dogTwo = "DogTwo";
    public const string dogThree = "DogThree";
    public const string dogFour = "DogFour";
    public const string episode = "EPISODE";
    public const string secondEpisodeLock = "EPISODELOCK";
    public const string cutScene = "CUTSCENE";
    public const string unlockedLevel = "UNLOCKLEVEL";

    // Use this for initialization
    void Start()
    {

    }

    #region UNLOCKED LEVELS
    public static int GetLockValue()
    {
        // Reads 1 when nothing has been saved.
        return PlayerPrefs.GetInt(unlockedLevel, 1);
    }
    public static void SetLockValue(int lockValue)
    {
        PlayerPrefs.SetInt(unlockedLevel, lockValue);
    }
    #endregion

    #region ADS
    public static int GetAdValue()
    {
        return PlayerPrefs.GetInt(ShowAds,0);
    }
    public static void SetAdValue(int AdValue)
    {
        PlayerPrefs.SetInt(ShowAds, AdValue);
    }
    #endregion

    #region Cutscene
    public static int GetCutSceneValue()
    {
        // DogSelectionManager.SetLevelValue loads build index 2 while this reads 0, and build
        // index 3 otherwise.
        return PlayerPrefs.GetInt(cutScene, 0);
    }
    public static void SetCutSceneValue(int CutSceneVal)
    {
        PlayerPrefs.SetInt(cutScene, CutSceneVal);
    }
    #endregion

    #region Get set Current Level
    public static int GetCurrentLevel()
    {
        // Level numbers are 1-based and callers subtract 1 to index arrays, so the unset default
        // is 1, and a stored 0 would index -1.
        return PlayerPrefs.GetInt(level, 1);
    }
    public static void SetCurrentLevel(int levelValue)
    {
        PlayerPrefs.SetInt(level, levelValue);
    }
    #endregion

    #region EPISODE
    //Main Menu
    public static int GetEpisodeValue()
    {
        // GetEpisodeValue uses the EPISODELOCK key while GetCurrentEpisode uses EPISODE, so the
        // two pairs store separate values.
        return PlayerPrefs.GetInt(secondEpisodeLock, 0);
    }
    public static void SetEpisodeValue( int episodeValue)
    {
        PlayerPrefs.SetInt(secondEpisodeLock, episodeValue);
    }

    //Level Selection
    public static int GetCurrentEpisode()
    {
        return PlayerPrefs.GetInt(episode, 1);
    }
    public static void SetCurrentEpisode(int episodeValue)
    {
        PlayerPrefs.SetInt(episode, episodeValue);
    }


   


    #endregion


    #region UNLIMITED MODE
    public static int GetCurrentLevelUnLimited()
    {
        return PlayerPrefs.GetInt(levelUnlimited, 1);
    }
    public static void SetCurrentLevelUnLimited(int levelValue)
    {
        PlayerPrefs.SetInt(levelUnlimited, levelValue);
    }
    #endregion

    #region Selected Dog
    public static int GetSelectedDogValue()
    {
        // Returns 1 when unset, while ShowDog writes the 0-based dog index here.
        return PlayerPrefs.GetInt(selectedDog, 1);
    }
    public static void SetSelectedDogValue(int selectedDogVal)
    {
        PlayerPrefs.SetInt(selectedDog, selectedDogVal);
    }
    #endregion

    #region COINS EARNED
    public static int GetCoinsValue()
    {
        // A fresh save reads as 2000 coins, which meets the 2000-coin check for the season unlock
        // in the main menu.
        return PlayerPrefs.GetInt(coinsEarned, 2000);
    }
    public static void SetCoinsValue(int coinsValue)
    {
        PlayerPrefs.SetInt(coinsEarned, coinsValue);
    }
    #endregion

    #region GOLD EARNED
    public static int GetGoldValue()
    {
        return PlayerPrefs.GetInt(goldEarned, 0);
    }
    public static void SetGoldValue(int goldValue)
    {
        PlayerPrefs.SetInt(goldEarned, goldValue);
    }
    #endregion

    #region DOG ONE
    public static int GetDogOneState()
    {
        // A dog state of 0 means locked and 1 means owned. Each of the four dogs has its own key,
        // and all of them default to 0.
        return PlayerPrefs.GetInt(dogOne, 0);
    }
    public static void SetDogOneState(int dogVal)
    {
        PlayerPrefs.SetInt(dogOne, dogVal);
    }
    #endregion

    #region DOG TWO
    public static int GetDogTwoState()
    {
        return PlayerPrefs.GetInt(dogTwo, 0);
    }
    public static void SetDogTwoState(int dogVal)
    {
        PlayerPrefs.SetInt(dogTwo, dogVal);
    }
    #endregion

    #region DOG THREE
    public static int GetDogThreeState()
    {
        return PlayerPrefs.GetInt(dogThree, 0);
    }
    public static void SetDogThreeState(int dogVal)
    {
        PlayerPrefs.SetInt(dogThree, dogVal);
    }
    #endregion

    #region DOG FOUR
    public static int GetDogFourState()
    {
        return PlayerPrefs.GetInt(dogFour, 0);
    }
    public static void SetDogFourState(int dogVal)
    {
        PlayerPrefs.SetInt(dogFour, dogVal);
    }
    #endregion
}
