// Stand-ins for the outside services that the game calls: GameAnalytics (design events), ConsoliAds
// (interstitial ads) and GoogleGameCenter (sign-in and leaderboard). None of them is reached: each
// prints what it was asked, into the engine stand-in's log, and shows nothing.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GameAnalytics design event: " + eventName);
        }
    }
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds interstitial asked for: " + sceneIndex);
    }
}

public class GoogleGameCenter
{
    public static readonly GoogleGameCenter Instance = new GoogleGameCenter();

    public static void beginSignIn()
    {
        Debug.Log("GoogleGameCenter sign-in");
    }

    public static void SubmitScore(string leaderboardId, int score)
    {
        Debug.Log("GoogleGameCenter submit score " + score + " to " + leaderboardId);
    }

    public static void showLeaderboard(string leaderboardId)
    {
        Debug.Log("GoogleGameCenter show leaderboard " + leaderboardId);
    }

    public void OnGPSSubmitScoreClicked()
    {
        Debug.Log("GoogleGameCenter submit score");
    }
}
