using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host program does, with nothing saved, and drives it by the host's
/// commands; what the stand-ins print is caught.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        LevelCompleteScript.oneTimeInstantiate = false;
        Console.SetOut(output);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    /// <summary>Starts the game and waits on the menu.</summary>
    protected static void StartMenu()
    {
        Host.Start();
        Do("wait 3.1");
    }

    /// <summary>Picks the level from the menu with the cutscene seen, so gameplay loads.</summary>
    protected static void StartLevel(int level)
    {
        PlayerPrefs.SetInt(PrefsManager.cutScene, 1);
        StartMenu();
        Do("click DogSelectionManager.SetLevelValue " + level, "wait 0.04");
    }

    protected static GameObject Find(string path) => Host.Find(path);
    protected static bool Shown(string path) => Host.Find(path).activeInHierarchy;
    protected static string TextOf(string path) => Host.Find(path).GetComponent<Text>().text;
    protected static bool ButtonOn(string path) => Host.Find(path).GetComponent<Button>().enabled;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>Forgets what was printed so far.</summary>
    protected string Printed()
    {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
