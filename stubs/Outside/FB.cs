// Stand-in for the Facebook SDK's analytics: always ready; events are printed through Debug.Log,
// nothing is sent.
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized
        {
            get { return true; }
        }

        public static void LogAppEvent(string logEvent)
        {
            Debug.Log("FB event: " + logEvent);
        }
    }
}
