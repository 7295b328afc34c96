// Stand-in for the ad service (UnityEngine.Advertisements): no ads are fetched or played.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the ad service: every placement is ready, and what is shown is remembered.</summary>
    public static class Advertisement
    {
        public static readonly List<string> shown = new List<string>();
        public static bool IsReady(string placementId) => true;
        public static void Show(string placementId) => shown.Add(placementId);
    }
}
