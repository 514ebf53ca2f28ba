/*
 * Sets up a level from the saved level number and ends it once enough enemies have been counted.
 * Start resets the shared Constants.totalEnemies counter, enables the level's marker and moves the
 * player to the matching spawn point. It then starts a coroutine that checks the counter every two
 * seconds until it equals that level's target, and after one more second shows the level-complete
 * UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Closes the generic UnityEvent over EventData into a concrete class.
/// </summary>
public class UnityEvent : UnityEngine.Events.UnityEvent<EventData>
{
}

public class GameManager : MonoBehaviour
{
   
    private UIManager UIManager;
    public GameObject enemy;
    public GameObject destinationPath;
    public GameObject playerObject;
    public GameObject[] playerSpawnPoints;
    public int[] levelCompletionValue;
    private int currentLevel;
    private Vector3 playerPosition;
    private bool isLevelCompleted;
    public Transform levelValue;

    // Use this for initialization

    void Start()
    {

        Constants.totalEnemies = 0;
        UIManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
        currentLevel = PrefsManager.GetCurrentLevel();
        // Levels are 1-based, so level 3 uses child 2 of levelValue, spawn point 2 and
        // levelCompletionValue[2].
        levelValue.transform.GetChild(currentLevel - 1).gameObject.SetActive(true);

        playerObject.transform.position = playerSpawnPoints[currentLevel-1].transform.position;
        playerObject.transform.rotation = playerSpawnPoints[currentLevel - 1].transform.rotation;
        StartCoroutine(LevelCompletionRoutine());
    }

    IEnumerator LevelCompletionRoutine()
    {
        while (!isLevelCompleted)
        {
            if (Constants.totalEnemies == levelCompletionValue[currentLevel - 1])
            {
                isLevelCompleted = true;
                yield return new WaitForSeconds(1f);
                UIManager.ShowLevelComplete();
            }
            yield return new WaitForSeconds(2f);
        }
    }

}
