// Part of the plain stand-in of the Unity engine API used by the game's scripts: the ad service, whose ads finish at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId = null) => Host.AdsReady;

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            if (!Host.AdsReady)
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Host.Log("ad: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
