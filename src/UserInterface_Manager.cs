/*
 * Runs the main menu. On Start it becomes the static Instance, shows the saved character's demo
 * model, resets time scale, opens the menu and fills every coin and diamond label from
 * DataManager. Pressing Escape on the main menu shows an ad, logs an analytics event and opens the
 * exit panel after a delay. GameStart shows an ad and loads scene 1. Purchase and shop code call
 * UpdateTotalCoins to refresh the labels after balances change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class UserInterface_Manager : MonoBehaviour
{
    public static UserInterface_Manager Instance;

    [Header("Character Selection UI")]
    [Header("----------------------------------------")]
    public Text totalCoins_CS,
       Total_Coins_Upgrades, Total_CoinsStore, TotalDiamonds_Upgrades, TotalDiamonds_Store, TotalDiamonds_CS;
    public GameObject MainMenu, ExitMenu;
    public GameObject[] DemoPlayer;

    void Start()
    {
        // Instance is assigned in Start, not Awake, so other scripts can reach it only after this
        // Start has run.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        // Reads the character index that PlayerSelection saved under "Santa", defaulting to the
        // first demo player.
        DemoPlayer [PlayerPrefs.GetInt("Santa", 0)].SetActive(true);
            
        // Resets time scale to 1, so the menu runs at normal speed whatever value an earlier scene
        // left.
        Time.timeScale = 1f;
        MainMenu.SetActive(true);
        UpdateStats();
        GoogleGameCenter.Instance.OnGPSSubmitScoreClicked();
    }



    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && MainMenu.activeSelf)
        {
            _Ads_Manager.Instance.ShowAds(3);
            GameAnalytics.NewDesignEvent("Game Exit ");
            // Invoke calls ShowExitPanel by name after 0.75 s, so renaming that method breaks this
            // call without a compile error.
            Invoke("ShowExitPanel",0.75f);
        }
    }
    void ShowExitPanel()
    {
        MainMenu.SetActive(false);
        ExitMenu.SetActive(true);
    }
    public void GameExit()
    {
        Application.Quit();
    }
    public void GameStart()
    {
        _Ads_Manager.Instance.ShowAds(0);
        GameAnalytics.NewDesignEvent("Game Start ");
        SceneManager.LoadScene(1);
    }
    void UpdateStats()
    {
        totalCoins_CS.text = DataManager.data.TotalCoins.ToString();
        Total_CoinsStore.text = DataManager.data.TotalCoins.ToString();
        Total_Coins_Upgrades.text = DataManager.data.TotalCoins.ToString();
        TotalDiamonds_Upgrades.text =   DataManager.data.TotalDiamondsPick.ToString();
        TotalDiamonds_Store.text = DataManager.data.TotalDiamondsPick.ToString();
        TotalDiamonds_CS.text = DataManager.data.TotalDiamondsPick.ToString();

    }
    /// <summary>
    /// Refreshes the same six labels as UpdateStats, covering diamond totals as well as coins.
    /// </summary>
    public void UpdateTotalCoins()
    {
        totalCoins_CS.text = DataManager.data.TotalCoins.ToString();
        Total_CoinsStore.text = DataManager.data.TotalCoins.ToString();
        Total_Coins_Upgrades.text = DataManager.data.TotalCoins.ToString();
        TotalDiamonds_Upgrades.text = DataManager.data.TotalDiamondsPick.ToString();
        TotalDiamonds_Store.text = DataManager.data.TotalDiamondsPick.ToString();
        TotalDiamonds_CS.text = DataManager.data.TotalDiamondsPick.ToString();

    }

    public void RateUs()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.dratanor.princess.run.fairyland");
    }
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Lanletra+Games");

    }

}
