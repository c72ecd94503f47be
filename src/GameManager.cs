using UnityEngine;

/// <summary>
/// Holds the lanes and the jetpack coin trail's layout. The first tap starts the run; a crash ends
/// it: the run's coins and gems are banked, the objectives get its tallies and the popup shows.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public float[] lanePositions;
    public int numberOfUpperCoins;
    public float jetPackHeight;
    public float gapBetweenCoins;
    public GameObject gameOverPopup;

    void Awake()
    {
        instance = this;
        MyGame.gameState = MyGame.GameState.Start;
    }

    public void StartGame()
    {
        MyGame.gameState = MyGame.GameState.Playing;
    }

    internal void GameOver()
    {
        MyGame.gameState = MyGame.GameState.GameOver;
        GamePlayGUI gui = GamePlayGUI.instance;
        DataManager.data.TotalCoins += gui.coins;
        DataManager.data.TotalDiamondsPick += gui.gems;

        // Only the current objective can complete, once per run.
        _ObjectiveManager.Instance.IsObjectiveComplete(gui.coins, "Coins");
        _ObjectiveManager.Instance.IsObjectiveComplete(gui.gems, "Gems");
        _ObjectiveManager.Instance.IsObjectiveComplete((int)PlayerScript.instance.transform.position.z, "Meters");
        _ObjectiveManager.Instance.IsObjectiveComplete(gui.score, "Score");
        _ObjectiveManager.Instance.IsObjectiveComplete(PlayerPowerManager.instance.magnetPicks, "Magnet");
        _ObjectiveManager.Instance.IsObjectiveComplete(PlayerPowerManager.instance.jetPackPicks, "JetPack");
        _ObjectiveManager.Instance.IsObjectiveComplete(PlayerPowerManager.instance.scoreBoosterPicks, "ScoreBooster");

        SoundFxManager.instance.gameOverSound.Play();
        gameOverPopup.SetActive(true);
    }
}
