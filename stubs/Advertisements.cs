// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched or shown. A zone is ready once
// the SDK is initialized, and Show calls back at once with Skipped.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }
        public static bool isShowing => false;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string zoneId) => isInitialized;

        public static void Show(string zoneId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Skipped);
    }
}
