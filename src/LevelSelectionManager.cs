/*
 * Saves a chosen level number to PlayerPrefs and loads build index 3, through two separate button
 * calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionManager : MonoBehaviour
{
    

    // Use this for initialization
    void Start()
    {
        
    }
   

    public void SetLevelValue(int lValue)
    {
        PrefsManager.SetCurrentLevel(lValue);
    }

    public void LoadGamePlay()
    {
        SceneManager.LoadScene(3);
    }

    

}
