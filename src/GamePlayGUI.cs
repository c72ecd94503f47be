using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run's HUD. The score grows with the distance run while Playing, twice as fast while the score
/// booster is on; beside it the coins and gems picked up in the run.
/// </summary>
public class GamePlayGUI : MonoBehaviour
{
    public static GamePlayGUI instance;
    public Text scoreText, coinsText, gemsText;
    public int score, coins, gems;
    float points, lastDistance;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        float distance = PlayerScript.instance.transform.position.z;
        if (MyGame.gameState == MyGame.GameState.Playing)
            points += (distance - lastDistance) * (PlayerPowerManager.instance.isScoreBoosterEnabled ? 2 : 1);
        lastDistance = distance;
        score = (int)points;

        scoreText.text = score.ToString();
        coinsText.text = coins.ToString();
        gemsText.text = gems.ToString();
    }
}
