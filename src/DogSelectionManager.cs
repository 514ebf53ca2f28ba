/*
 * Drives the dog selection screen, where the player browses four dogs, buys locked ones with coins
 * and moves on to level selection. Ownership flags and the coin count live in PrefsManager, where
 * a dog flag of 1 means owned. Update re-runs CheckPanel every frame to hide lock overlays. Next
 * and Back step an index from 0 to 3 and call ShowDog, which shows only that dog, saves the choice
 * and enables Play only for owned dogs. UnlockDog buys whichever dog ShowDog last displayed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DogSelectionManager : MonoBehaviour
{
    /// <summary>
    /// Index 0–3 of the dog on screen, moved by OnNextPressed and OnBackPressed; it starts at 0
    /// because int fields default to zero.
    /// </summary>
    private int selectedDogValue;
    /// <summary>
    /// This array and selectedDogPanel are parallel and indexed by dog 0–3. ShowDog loops over four
    /// entries, so each array needs at least four elements. Child 0 of each panel is the lock
    /// overlay, which is hidden once that dog is owned.
    /// </summary>
    public GameObject[] selectedDogArray;
    public GameObject[] selectedDogPanel;
    public GameObject nextBtn;
    public GameObject backBtn;
    public GameObject dogSelectionCanvas, menuCanvas, levelSelectionCanvas, lockSprite;
    public GameObject LOADING;
    public GameObject Play;
    public Text coinText;
    private bool isReadyForPurchase;
    /// <summary>
    /// Only ShowDog sets this, and UnlockDog reads it to decide which dog is bought, so it stays 0
    /// until some dog has been shown.
    /// </summary>
    private int ActiveDog;
    private int coinValue;
    public GameObject adsPanel, adsSuccessful, adsFail, noAdsButton;

    void Start()
    {
        coinText.text = "" + PrefsManager.GetCoinsValue();
        CheckPanel();
    }
    void Update()
    {
        // Checking every frame keeps the lock overlays in step with ownership changes made
        // anywhere, at the cost of four PlayerPrefs reads per frame.
        CheckPanel();
    }

    void CheckPanel()
    {
        // An ownership flag of 1 hides that panel's lock overlay; nothing here shows it again, so
        // a hidden overlay stays hidden.
        if(PrefsManager.GetDogOneState() == 1)
        {
            selectedDogPanel[0].transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PrefsManager.GetDogTwoState() == 1)
        {
            selectedDogPanel[1].transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PrefsManager.GetDogThreeState() == 1)
        {
            selectedDogPanel[2].transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PrefsManager.GetDogFourState() == 1)
        {
            selectedDogPanel[3].transform.GetChild(0).gameObject.SetActive(false);
        }

    }
    public void OnNextPressed()
    {
        // The bound of 3 keeps the index inside the four-element arrays. For example, at 2 Next
        // moves to 3 and shows dog 3, while at 3 it only hides Next and shows Back.
        if(selectedDogValue < 3)
        {
            selectedDogValue++;
           
                ShowDog(selectedDogValue);

           
            
        }
        else
        {
            nextBtn.SetActive(false);
            backBtn.SetActive(true);
        }
        
    }

    public void OnBackPressed()
    {
        // At 0 the index stays put, and only the visibility of the two buttons flips.
        if (selectedDogValue > 0)
        {
            selectedDogValue--;
            
                ShowDog(selectedDogValue);

            
        }
        else
        {
            nextBtn.SetActive(true);
            backBtn.SetActive(false);
        }
    }

    public void ShowDog(int val)
    {
        ActiveDog = val;
        // Only a dog whose flag is 0 (not owned) enters one of these branches. It records gun
        // number val+1 in Constants.activeGun and disables the Play button, while an owned dog
        // falls through and re-enables Play.
        if (val == 0 && PrefsManager.GetDogOneState() == 0)
        {
            Constants.activeGun = 1;
            Play.GetComponent<Button>().enabled = false;

        }
        else if(val == 1 && PrefsManager.GetDogTwoState() == 0)
        {
            Constants.activeGun = 2;
            Play.GetComponent<Button>().enabled = false;
        }
        else if (val == 2 && PrefsManager.GetDogThreeState() == 0)
        {
            Constants.activeGun = 3;
            Play.GetComponent<Button>().enabled = false;
        }
        else if (val == 3 && PrefsManager.GetDogFourState() == 0)
        {
            Constants.activeGun = 4;
            Play.GetComponent<Button>().enabled = false;
        }
        else
        {
            Play.GetComponent<Button>().enabled = true;
        }

        // Hiding all four first means the two lines after the save leave only the chosen dog and
        // its panel visible.
        for (int i = 0; i < 4; i++)
        {
            selectedDogArray[i].SetActive(false);
            selectedDogPanel[i].SetActive(false);
        }
        
            // The selection is saved as the 0-based index, even for a dog that is not owned.
            PrefsManager.SetSelectedDogValue(val);
       
        
        selectedDogArray[val].SetActive(true);
        selectedDogPanel[val].SetActive(true);

    }

    public void SelectDogPlay()
    {
        // Whichever branch runs, the last line activates levelSelectionCanvas. The chain only
        // decides whether lockSprite is hidden, and that happens when no dog is owned and
        // ActiveDog is 1.
        if(PrefsManager.GetDogOneState() == 1)
        {
            levelSelectionCanvas.SetActive(true);
        }
        else if(PrefsManager.GetDogTwoState() == 1)
        {
            levelSelectionCanvas.SetActive(true);
        }
        else if (PrefsManager.GetDogThreeState() == 1)
        {
            levelSelectionCanvas.SetActive(true);
        }
        else if (PrefsManager.GetDogFourState() == 1)
        {
            levelSelectionCanvas.SetActive(true);
        }

        else if(ActiveDog == 1)
        {
            lockSprite.SetActive(false);
        }
        levelSelectionCanvas.SetActive(true);
    }

    public void LevelSelectionPlay()
    {
        levelSelectionCanvas.SetActive(true);
        AdsManager.instance.ShowInterstitial();
    }

    public void RedirectToDogSelection()
    {
        dogSelectionCanvas.SetActive(true);
        menuCanvas.SetActive(false);
    }

    public void BackToMainCanvas()
    {   SoundManager.Instance.ShowAds();
        
        dogSelectionCanvas.SetActive(false);
        
        menuCanvas.SetActive(true);
    }

    public void BackFromLevelScreen()
    {   SoundManager.Instance.ShowAds();
        levelSelectionCanvas.SetActive(false);
        
        menuCanvas.SetActive(true);
    }

    /// <summary>
    /// Saves the chosen level and shows the loading object. It then loads build index 2 while the
    /// cutscene flag is still 0, and build index 3 otherwise.
    /// </summary>
    public void SetLevelValue(int lValue)
    {
        PrefsManager.SetCurrentLevel(lValue);
        LOADING.SetActive(true);

        if (PrefsManager.GetCutSceneValue() == 0)
        {
            SceneManager.LoadScene(2);
        }
        else
        {
            SceneManager.LoadScene(3);
        }

    }
    public void LoadGamePlay()
    {
        LOADING.SetActive(true);
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// dogVal is the price, and the purchase applies to ActiveDog (0–3) only when the coins are at
    /// least that amount. On success the dog's flag becomes 1, its lock overlay is hidden, Play is
    /// enabled and the price is deducted; for example, 2000 coins minus 500 stores and displays
    /// 1500. With too few coins nothing changes.
    /// </summary>
    public void UnlockDog(int dogVal)
    {
        if(PrefsManager.GetCoinsValue() >= dogVal && ActiveDog == 0)
        {
            isReadyForPurchase = true;
            PrefsManager.SetDogOneState(1);
            selectedDogPanel[ActiveDog].transform.GetChild(0).gameObject.SetActive(false);
            Play.GetComponent<Button>().enabled = true;
            
            coinValue = PrefsManager.GetCoinsValue() - dogVal ;
            PrefsManager.SetCoinsValue(coinValue);
            coinText.text = "" + coinValue;
        }

        else if (PrefsManager.GetCoinsValue() >= dogVal && ActiveDog == 1)
        {
            isReadyForPurchase = true;
            PrefsManager.SetDogTwoState(1);
            selectedDogPanel[ActiveDog].transform.GetChild(0).gameObject.SetActive(false);
            Play.GetComponent<Button>().enabled = true;
            PrefsManager.SetCoinsValue(PrefsManager.GetCoinsValue() - dogVal);
            coinText.text = "" + PrefsManager.GetCoinsValue();
        }

        else if (PrefsManager.GetCoinsValue() >= dogVal && ActiveDog == 2)
        {
            isReadyForPurchase = true;
            PrefsManager.SetDogThreeState(1);
            selectedDogPanel[ActiveDog].transform.GetChild(0).gameObject.SetActive(false);
            Play.GetComponent<Button>().enabled = true;
            PrefsManager.SetCoinsValue(PrefsManager.GetCoinsValue() - dogVal);
            coinText.text = "" + PrefsManager.GetCoinsValue();
        }

        else if (PrefsManager.GetCoinsValue() >= dogVal && ActiveDog == 3)
        {
            isReadyForPurchase = true;
            PrefsManager.SetDogFourState(1);
            selectedDogPanel[ActiveDog].transform.GetChild(0).gameObject.SetActive(false);
            Play.GetComponent<Button>().enabled = true;
            PrefsManager.SetCoinsValue(PrefsManager.GetCoinsValue() - dogVal);
            coinText.text = "" + PrefsManager.GetCoinsValue();
        }
    }

    /// <summary>
    /// FailPurchases and SuccessPurchases each turn the other panel off, so at most one of the two
    /// result panels is visible.
    /// </summary>
    public void FailPurchases()
    {
        adsFail.SetActive(true);
        adsSuccessful.SetActive(false);
    }

    public void SuccessPurchases()
    {
        adsSuccessful.SetActive(true);
        adsFail.SetActive(false);
    }

    public void ShowAdsRemover()
    {
        adsSuccessful.SetActive(false);
        adsFail.SetActive(false);
        adsPanel.SetActive(true);
    }

    public void YesRemoveAds()
    { adsPanel.SetActive(false);
        
    }

    /// <summary>
    /// Closes the ads panel together with both result panels, whereas YesRemoveAds closes only the
    /// panel itself.
    /// </summary>
    public void NoRemoveAds()
    {
        adsSuccessful.SetActive(false);
        adsFail.SetActive(false);
        adsPanel.SetActive(false);
    }

}
