/*
 * Button handlers that forward sign-in, a fixed score of 500, leaderboard display and an
 * interstitial request at index 0 to the sign-in, leaderboard and ad classes.
 */
using UnityEngine;

public class LeaderBoardTest : MonoBehaviour
{
    private string leaderboardId = "YOUR_LEADERBOARD_ID";

    public void OnGPSSignInClicked()
    {

        GoogleGameCenter.beginSignIn();
    }

    public void OnGPSHighScoreClicked()
    {
        GoogleGameCenter.SubmitScore(leaderboardId, 500);
    }

    public void OnGPSShowScoreClicked()
    {
        GoogleGameCenter.showLeaderboard(leaderboardId);
    }

    public void ShowConsoliAds()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
    }

}
