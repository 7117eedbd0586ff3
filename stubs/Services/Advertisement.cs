// Stands in for a rewarded-video ad network: no video is shown, and each one is reported as
// watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public static class Advertisement
    {
        public static void Show(string placementId, Action<ShowResult> resultCallback)
        {
            Device.Say("rewarded video " + placementId);
            resultCallback(ShowResult.Finished);
        }
    }
}
