/*
 * Sends design events to the GameAnalytics wrapper. Both public overloads lead to CreateNewEvent,
 * which takes a nullable float: a missing value calls the wrapper overload that has no value.
 */
using GameAnalyticsSDK.Wrapper;


namespace GameAnalyticsSDK.Events
{
    public static class GA_Design
    {
        public static void NewEvent(string eventName, float eventValue)
        {
            CreateNewEvent(eventName, eventValue);
        }

        public static void NewEvent(string eventName)
        {
            CreateNewEvent(eventName, null);
        }

        private static void CreateNewEvent(string eventName, float? eventValue)
        {
            if (eventValue != null)
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent(eventName, eventValue.Value);
            }
            else
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent(eventName);
            }
        }
    }
}
