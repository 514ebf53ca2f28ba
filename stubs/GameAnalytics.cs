// Stand-in for the analytics service (GameAnalyticsSDK): nothing is sent; a progression event
// prints a line.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
        {
            Console.WriteLine($"Analytics: {progressionStatus} {progression01} {progression02} {progression03} {score}");
        }
    }
}
