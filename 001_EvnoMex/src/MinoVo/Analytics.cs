/*
 * Static wrapper over Unity Analytics. Init starts the SDK with an app id, and SetUserId and
 * LogEvent forward their data to the SDK. Each method also writes a message to the Unity console,
 * but only while the static logging flag is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Cloud.Analytics;

namespace MinoVo
{
    public class Analytics
    {
        public static bool logging = false;

        public Analytics() { }

        public static void Init ( string appId )
        {
            AnalyticsResult result = UnityAnalytics.StartSDK(appId);
            Log(string.Format("[Analytics] Initialization with {0} - {1}", appId, result));
        }

        public static void SetUserId ( string userId )
        {
            Log(string.Format("[Analytics] set user id {0}", userId));
            UnityAnalytics.SetUserId(userId);
        }

        public static void LogEvent ( string eventName, System.Collections.Generic.IDictionary<string, object> eventData )
        {
            Log(string.Format("[Analytics] sendEvent {0} with properties {1}", eventName, eventData));
            UnityAnalytics.CustomEvent(eventName, eventData);
        }

        protected static void Log ( string message )
        {
            // The flag defaults to false, so messages are dropped unless a caller turns it on. The
            // calls to the SDK happen either way.
            if (logging == false) return;

            Debug.Log(message);
        }
    }
}
