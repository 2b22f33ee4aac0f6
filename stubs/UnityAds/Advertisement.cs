// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no network and nothing drawn. A video
// is ready once initialized while the device is reachable; Show prints an [ads] line.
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
        static bool initialized;

        static Advertisement() => Engine.Resetting += () => initialized = false;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("[ads] Unity Ads initialized: " + gameId);
        }

        public static bool IsReady() => initialized && Application.internetReachability != NetworkReachability.NotReachable;

        public static bool IsReady(string placementId) => IsReady();

        public static void Show()
        {
            if (IsReady()) Debug.Log("[ads] unity video");
        }

        // Finished when a video was ready, Failed when none was.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            bool ready = IsReady();
            if (ready) Debug.Log("[ads] unity video " + placementId);
            showOptions.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
