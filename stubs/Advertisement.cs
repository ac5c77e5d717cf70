// Stand-in for the Unity Ads service: there is no ad server here, so no ad is ever ready.
namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static bool isSupported => true;
        public static string gameId { get; private set; }
        public static bool testMode { get; private set; }
        public static void Initialize(string gameId, bool testMode) {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
        }
        public static bool IsReady(string placementId) => false;
        public static void Show(string placementId) => Debug.Log("Unity Ads video: " + placementId);
    }
}
