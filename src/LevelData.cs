using UnityEngine;

/// <summary>
/// Sits on a level's prefab; LevelSpawningManager creates the saved level from it.
/// </summary>
public class LevelData : MonoBehaviour
{
}
