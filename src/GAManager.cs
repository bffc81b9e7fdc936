/*
 * The game's analytics manager, one for the whole game: design events go through GA_Design, progression events
 * (with or without a score) to the GameAnalytics wrapper.
 */
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.Wrapper;

public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName)
    {
        GA_Design.NewEvent(eventName);
    }

    public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03)
    {
        GA_Wrapper.AddProgressionEvent(status, progression01, progression02, progression03);
    }

    public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
    {
        GA_Wrapper.AddProgressionEventWithScore(status, progression01, progression02, progression03, score);
    }
}
