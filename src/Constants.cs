using GameAnalyticsSDK;

/// <summary>
/// Values shared between the scripts, and the analytics call the HUD logs its progression through.
/// </summary>
public static class Constants
{
    public static int activeGun;

    /// <summary>
    /// Enemies defeated in the current level; GameManager resets it and compares it with the level's
    /// target.
    /// </summary>
    public static int totalEnemies;

    public static void LogProgressionEvent(GAProgressionStatus status, string world, string stage, string label, int score)
    {
        GameAnalytics.NewProgressionEvent(status, world, stage, label, score);
    }
}
