// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service here. An ad is ready once the
// service is initialised, and showing one only logs that it was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Debug.Log("Advertisement shown");
        }
    }
}
