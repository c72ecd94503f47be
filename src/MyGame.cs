/*
 * Holds game-wide static state: the current GameState, read by other scripts, and the counters
 * kept in PlayerPrefs.
 */
using UnityEngine;

public class MyGame : MonoBehaviour
{


    public enum GameState
    {
        None,
        Start,
        Playing,
        Pause,
        GameOver
    }

    public static GameState gameState = GameState.None;

    public static int bestScore = 0;
    public static int totalCoin;
    public static int boostPowerCount = 0;
    public static int MegnetPowerCount = 0;
    public static int JetpackPowerCount = 0;
    /// <summary>
    /// Deletes every PlayerPrefs key, not only these three, then writes back the zeroed best score
    /// and the in-memory power counts.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        bestScore = 0;
        SaveGameSettings();
    }
    /// <summary>
    /// Each current value is the default when its key is absent, so values set before the first
    /// load survive.
    /// </summary>
    internal static void LoadGameSettings()
    {
        bestScore = PlayerPrefs.GetInt("Best Score", bestScore);
        boostPowerCount = PlayerPrefs.GetInt("Boost Power", boostPowerCount);
        MegnetPowerCount = PlayerPrefs.GetInt("Megnet Power", MegnetPowerCount);
    }

    internal static void SaveGameSettings()
    {
        PlayerPrefs.SetInt("Best Score", bestScore);
        PlayerPrefs.SetInt("Boost Power", boostPowerCount);
        PlayerPrefs.SetInt("Megnet Power", MegnetPowerCount);
    }
}
