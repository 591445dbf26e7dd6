// Stand-in for the analytics SDKs (GameAnalytics, Unity Analytics, AppMetrica): each records the events it is
// given in its RecordedEvents list and does nothing else.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> RecordedEvents = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            RecordedEvents.Add(eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            RecordedEvents.Add(eventName + "=" + eventValue);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        public static readonly List<string> RecordedEvents = new List<string>();

        /// <summary>
        /// Always answers Ok, whereas Unity can return other results such as AnalyticsDisabled.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            RecordedEvents.Add(customEventName);
            return AnalyticsResult.Ok;
        }

        /// <summary>
        /// The eventData is dropped and only the name is recorded; Unity sends the dictionary with
        /// the event.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            return CustomEvent(customEventName);
        }
    }
}

namespace UnityEngine.Analytics.Experimental
{
    // Standard events, recorded in Analytics.RecordedEvents as "tutorial_start:<id>" and so on.
    public static class AnalyticsEvent
    {
        private static AnalyticsResult Record(string name, string tutorialId)
        {
            return Analytics.CustomEvent(name + ":" + tutorialId);
        }

        public static AnalyticsResult TutorialStart(string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Record("tutorial_start", tutorialId);
        }

        public static AnalyticsResult TutorialStep(int stepIndex, string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Record("tutorial_step:" + stepIndex, tutorialId);
        }

        public static AnalyticsResult TutorialComplete(string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Record("tutorial_complete", tutorialId);
        }
    }
}

public class AppMetrica
{
    private static readonly AppMetrica instance = new AppMetrica();

    public static readonly List<string> RecordedEvents = new List<string>();

    public static AppMetrica Instance { get { return instance; } }

    public void ReportEvent(string message)
    {
        RecordedEvents.Add(message);
    }
}
