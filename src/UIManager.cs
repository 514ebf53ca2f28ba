/*
 * Runs the in-level HUD. When enabled, it freezes time and types out the current level's
 * objective. On start it logs a progression start, shows the saved coins and begins a countdown
 * driven by scaled time, so the countdown waits until the objective panel is dismissed and pauses
 * with the pause menu. When the countdown reaches zero, the fail screen opens. Button handlers
 * show and hide the tutorial, pause, complete and fail panels, and restore the time scale before
 * loading another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class UIManager : MonoBehaviour {

	public GameObject smallImg;
	public GameObject largeImg;
	public Image smallTragetImg;
	public Image largeTragetImg;
	/// <summary>
	/// Found in Start through the object tagged Spawner. If no object has that tag, Start throws
	/// before the coin and timer text are set and before the countdown begins.
	/// </summary>
	LevelSpawningManager LEVEL_SPAWN_MANAGER;

    public static UIManager instance;

    /// <summary>
    /// Indexed by level minus one, so level 1 uses entry 0. A level beyond the array's length makes
    /// Print throw.
    /// </summary>
    public string[] ObjectiveText;

    public GameObject pauseMenu;
    public GameObject levelCompleteMenu;
    public GameObject levelFailMenu;
    public GameObject handPointer;
    public GameObject handText;
    public GameObject ObjectivePanel;
    public GameObject rateUsPanel;

    public GameObject barkTutorial;
    public GameObject attackTutorial;
    public GameObject sniffTutorial;

    public Text coinsText;
    public Text timerText;

    public Text objectiveText;


    /// <summary>
    /// Read once in Start and reused in every analytics message, so it holds the level as it was at
    /// scene start.
    /// </summary>
    int currLevel;
    float timer = 200;
    void Start()
    {
        currLevel = PrefsManager.GetCurrentLevel();
        Constants.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "World_01", "Stage_01", "Current Level is  " + currLevel, 0);

        LEVEL_SPAWN_MANAGER = GameObject.FindGameObjectWithTag("Spawner").GetComponent<LevelSpawningManager>();

        coinsText.text = "" + PrefsManager.GetCoinsValue();
        timerText.text = "" + timer;
        StartCoroutine(TimerValue());

        if (PrefsManager.GetCurrentLevel() == 1)
            ShowJoystickTutorial();
    }

    /// <summary>
    /// Gives levels 1 through 10 a 600-second limit. Any other level leaves the timer unchanged.
    /// </summary>
    private void TimerSet(int currLevel)
    {
        if(currLevel == 1)
        {
            timer = 600;
        }
        else if(currLevel  == 2)
        {
            timer = 600;
        }
        else if(currLevel == 3)
        {
            timer = 600;
        }
        else if (currLevel == 4)
        {
            timer = 600;
        }
        else if (currLevel == 5)
        {
            timer = 600;
        }
        else if (currLevel == 6)
        {
            timer = 600;
        }
        else if (currLevel == 7)
        {
            timer = 600;
        }
        else if (currLevel == 8)
        {
            timer = 600;
        }
        else if (currLevel == 9)
        {
            timer = 600;
        }
        else if (currLevel == 10)
        {
            timer = 600;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so time is already frozen when Start launches the
    /// countdown.
    /// </summary>
    private void OnEnable()
    {
        Time.timeScale = 0;
        ObjectivePanel.SetActive(true);
        StartCoroutine(Print());

    }

    IEnumerator Print()
    {
        // Reads the level from prefs instead of using currLevel, which Start has not set yet at
        // this point.
        foreach (char c in ObjectiveText[PrefsManager.GetCurrentLevel()-1])
        {
            // One character per 0.05 real seconds, so it types while time stands still, appended to
            // whatever the label already holds. A 40-character objective takes 2 seconds.
            yield return new WaitForSecondsRealtime(0.05f);
            objectiveText.text += "" + c;
        }
    }

    public void DisableObjectivePanel()
    {
        Time.timeScale = 1;
        ObjectivePanel.SetActive(false);
    }


    IEnumerator TimerValue()
    {
        // Time.deltaTime is zero while the time scale is zero, so the count holds during the
        // objective panel and the pause menu.
        while(timer > 0)
        {
            timer -= Time.deltaTime;
            // The cast truncates, so 199.7 shows as 199, and the last fraction of a second already
            // shows 0.
            timerText.text = "" + (int)timer;
            // After clamping to zero, the loop condition fails following this frame's yield, so
            // LevelFail runs only once.
            if (timer <= 0)
            {
                timer = 0;
                LevelFail();
                StopCoroutine(TimerValue());
            }
            yield return null;
        }
        

    }

    public void ShowJoystickTutorial()
    {
        handPointer.SetActive(true);
        handText.SetActive(true);
    }
    
    public void HideJoystickTutorial()
    {
        handPointer.SetActive(false);
        handText.SetActive(false);
    }


    public void ShowSniffTutorial()
    {
        sniffTutorial.SetActive(true);
    }

    public void HideSniffTutorial()
    {
        sniffTutorial.SetActive(false);
    }

    public void ShowAttackTutorial()
    {
        attackTutorial.SetActive(true);
    }

    public void HideAttackTutorial()
    {
        attackTutorial.SetActive(false);
    }

    public void ShowBarkTutorial()
    {
        barkTutorial.SetActive(true);
    }

    public void HideBarkTutorial()
    {
        barkTutorial.SetActive(false);
    }

    /// <summary>
    /// The time scale carries over between scenes, so it is reset to 1 before leaving. This loads
    /// build scene 0, while RedirectHome loads scene 1.
    /// </summary>
    public void RedirectToHome()
    {
		Time.timeScale = 1;
		SceneManager.LoadScene(0);
    }

    public void ShowLevelComplete()
    {
        // The rate-us panel appears only when there is a network connection, and only after levels
        // 1 and 3.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

            Debug.Log("Error. Check internet connection!");
        }
        else
        {
            if(PrefsManager.GetCurrentLevel() == 1 || PrefsManager.GetCurrentLevel() == 3)
                    rateUsPanel.SetActive(true);
        }
        levelCompleteMenu.SetActive(true);
        Constants.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "World_01", "Stage_01", "Current Level is  " + currLevel, 0);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
        }
        else
        {

        }
    }

    public void HideLevelComplete()
    {
        levelCompleteMenu.SetActive(false);
    }

    public void LevelFail()
    {
        levelFailMenu.SetActive(true);
        Constants.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  " + currLevel, 0);
        // If AdsManager.instance is absent, this throws after the fail menu is already showing.
        AdsManager.instance.ShowChartboost();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

            Debug.Log("Error. Check internet connection!");
        }
        else
        {

        }
    }

    /// <summary>
    /// Freezing time also halts the countdown until HidePauseMenu restores it.
    /// </summary>
    public void ShowPauseMenu()
    {
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
    }

    public void HidePauseMenu()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }

    public void RedirectHome()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
        AdsManager.instance.ShowAd();
    }

    public void ReplayButtonEvent()
    {
        Time.timeScale = 1;
        // Set before the load because static fields survive it, so the replayed scene can read the
        // flag.
        LevelCompleteScript.oneTimeInstantiate = true;
        
        

        // LoadScene finishes at the end of the frame, so the deactivation and the ad call below
        // still run.
        SceneManager.LoadScene(3);
        gameObject.SetActive(false);
        AdsManager.instance.ShowAd();
    }

    public void RateUsButtonEvent()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.one");
        rateUsPanel.SetActive(false);
    }

    public void ExitEvent()
    {
        rateUsPanel.SetActive(false);
    }

    public void PromotionEvent()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.two");
    }

}
