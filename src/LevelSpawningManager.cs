using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Creates the saved level prefab, or, when LevelCompleteScript.oneTimeInstantiate is set, clears
/// it and reloads scene 3 once.
/// </summary>
public class LevelSpawningManager : MonoBehaviour {
    public LevelData[] levels;

    // Use this for initialization
    void Start()
    {
        if (!LevelCompleteScript.oneTimeInstantiate)
        {
            CreateLevel();
        }

        else
        {
            LevelCompleteScript.oneTimeInstantiate = false;
            Replay();
        }
    }
    public void CreateLevel()
    {
        // Saved level 1 maps to levels[0].
        Instantiate(levels[PrefsManager.GetCurrentLevel() - 1]);
    }
    private void Replay()
    {
        SceneManager.LoadScene(3);
    }

    public void OnNewLevelCraeted()
    {
        SceneManager.LoadScene(3);
    }
}
