// Stand-in for the Unity Ads API. A rewarded video is ready and runs to Finished, unless a test
// sets ready or result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() => ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("video " + placementId + ": " + result);
            showOptions.resultCallback(result);
        }
    }
}
