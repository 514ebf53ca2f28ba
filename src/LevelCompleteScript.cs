using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
{
    /// <summary>
    /// Set by UIManager's Replay; the next LevelSpawningManager that finds it set clears it and
    /// reloads scene 3 once.
    /// </summary>
    public static bool oneTimeInstantiate;
}
