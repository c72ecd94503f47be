/*
 * Pauses and resumes play by swapping the HUD and pause menu and setting Time.timeScale to 0 or 1;
 * Start resets it to 1 because the scale survives scene loads. Pausing and restarting also show an
 * ad and log an analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class PauseScreenScript : MonoBehaviour
{
    public static PauseScreenScript instance;
    public GameObject Hud;
    public GameObject PauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Time.timeScale = 1;
        Hud.SetActive(true);
        PauseMenu.SetActive(false);
    }

   public void GamePause()
    {
        _Ads_Manager.Instance.ShowAds(2);
        GameAnalytics.NewDesignEvent("Game Pause ");
        Hud.SetActive(false);
        PauseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameResume()
    {
        Hud.SetActive(true);
        PauseMenu.SetActive(false);
        Time.timeScale = 1;
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void RestartGame()
    {
        _Ads_Manager.Instance.ShowAds(1);
        GameAnalytics.NewDesignEvent("Game Restart ");
        // Loads scene 1 by build index, while BackToMainMenu loads index 0.
        SceneManager.LoadScene(1);
    }
}
