// Stand-in for Unity Ads 2.x: initialises at once, is always ready, and every shown ad finishes on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
        public string gamerSid { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>The game id of the project's ads settings: env UNITY_ADS_GAME_ID, else empty.</summary>
        public static string gameId { get; private set; } = Environment.GetEnvironmentVariable("UNITY_ADS_GAME_ID") ?? string.Empty;
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }
        /// <summary>
        /// Fixed at true, while Unity Ads reports false on platforms it does not run on.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static bool testMode { get; set; }

        public static void Initialize(string gameId) { Initialize(gameId, false); }

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            isInitialized = true;
            Debug.Log("[Ads] Initialize " + gameId);
        }

        public static bool IsReady() { return isInitialized && !isShowing; }

        /// <summary>
        /// The placement id is ignored, so all placements are ready together; Unity Ads checks
        /// readiness per placement.
        /// </summary>
        public static bool IsReady(string placementId) { return IsReady(); }

        public static void Show() { Show(null, null); }

        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("[Ads] Show " + placementId);
            isShowing = true;
            Host.RunMainThread(() =>
            {
                isShowing = false;
                if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
            });
        }
    }
}
