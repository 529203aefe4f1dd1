// Stand-in for the Unity Ads video service (UnityEngine.Advertisements): no ad is shown; it logs
// the request and answers ready and Finished unless a test sets another answer.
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
        public static bool isSupported = true;
        /// <summary>Set by a test to make the service not ready, or to answer another result.</summary>
        public static bool ready = true;
        public static ShowResult answer = ShowResult.Finished;

        public static bool IsReady(string placementId) { return ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[ads] video " + placementId + " shown: " + answer);
            if (options != null && options.resultCallback != null) options.resultCallback(answer);
        }
    }
}
