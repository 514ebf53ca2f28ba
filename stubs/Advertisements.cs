// Stand-in for the ad service (UnityEngine.Advertisements) that AdsManager shows its ads through:
// no network and no ads; showing one prints a line that names it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Console.WriteLine("Ad shown: " + placementId);

        public static class Banner
        {
            public static void Show(string placementId) => Console.WriteLine("Banner ad shown: " + placementId);
        }
    }
}
