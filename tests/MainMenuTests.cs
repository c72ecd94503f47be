/*
 * Tests the main menu scene and the managers it drives. Each test seeds PlayerPrefs, loads a scene
 * through the GameTest helpers, then checks UI text, saved prefs and lines the engine logs.
 * Managers are read through their static instance fields or Find after each Load, so a test that
 * reloads must fetch them again. Some tests play a whole run in game time and check only what the
 * game's own timers produce. The daily challenge and timer tests take their expected values from
 * the real clock through Today and DateTime.Now.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithSavedCoinsDiamondsAndCharacter()
    {
        // The menu reads these prefs when it starts, so they are set before Load. With Santa at 1,
        // the demo figure at index 1 is shown and the one at index 0 is hidden.
        PlayerPrefs.SetInt("TotalCoins", 120);
        PlayerPrefs.SetInt("TotalDiamonds", 7);
        PlayerPrefs.SetInt("Santa", 1);
        Load("Main Menu");

        UserInterface_Manager ui = UserInterface_Manager.Instance;
        Assert.All(new[] { ui.totalCoins_CS, ui.Total_CoinsStore, ui.Total_Coins_Upgrades }, t => Assert.Equal("120", t.text));
        Assert.All(new[] { ui.TotalDiamonds_CS, ui.TotalDiamonds_Store, ui.TotalDiamonds_Upgrades }, t => Assert.Equal("7", t.text));
        Assert.True(ui.DemoPlayer[1].activeSelf);
        Assert.False(ui.DemoPlayer[0].activeSelf);
        // Count matches by substring, so this proves that one score submission is logged when the
        // menu opens.
        Assert.Equal(1, Count("GoogleGameCenter submit score"));
    }

    [Fact]
    public void GameStartPlayButtonAndOwnedCharacterLoadTheRun()
    {
        Load("Main Menu");
        // GameStart reaches Game Play within 0.1 s. It logs one interstitial request for 0 and one
        // Game Start design event.
        UserInterface_Manager.Instance.GameStart();
        Wait(0.1f);
        Assert.Equal("Game Play", Scene);
        Assert.Equal(1, Count("interstitial asked for: 0"));
        Assert.Equal(1, Count("design event: Game Start"));

        Load("Main Menu");
        // The Play button loads the same scene, but later: the scene is still Main Menu after 0.1
        // s and is Game Play after a further 0.2 s.
        Engine.Click(GameObject.Find("Play"));
        Wait(0.1f);
        Assert.Equal("Main Menu", Scene);
        Wait(0.2f);
        Assert.Equal("Game Play", Scene);

        Load("Main Menu");
        // BuyPlayer on the character shown first starts the run with nothing bought, so that
        // character counts as owned from the start.
        Find<PlayerSelection>().BuyPlayer();
        Wait(0.1f);
        Assert.Equal("Game Play", Scene);
    }

    [Fact]
    public void EscapeShowsTheExitPanelThenQuits()
    {
        Load("Main Menu");
        UserInterface_Manager ui = UserInterface_Manager.Instance;
        // The first Escape asks for interstitial 3 at once. The exit panel appears between 0.5 s
        // and 1 s later and replaces the main menu, and the app has not quit yet.
        Input.PressKey(KeyCode.Escape);
        Wait(0.5f);
        Assert.Equal(1, Count("interstitial asked for: 3"));
        Assert.False(ui.ExitMenu.activeSelf);
        Wait(0.5f);
        Assert.True(ui.ExitMenu.activeSelf);
        Assert.False(ui.MainMenu.activeSelf);
        Assert.False(Engine.quit);

        // A second Escape while the exit panel is open quits.
        Input.PressKey(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(Engine.quit);

        Load("Main Menu");
        // GameExit quits with no wait.
        UserInterface_Manager.Instance.GameExit();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheStore()
    {
        Load("Main Menu");
        UserInterface_Manager.Instance.RateUs();
        UserInterface_Manager.Instance.MoreApps();
        // Each store page is opened once. Only the start of each address is matched, not the id
        // that follows it.
        Assert.Equal(1, Count("OpenURL: http://play.google.com/store/apps/details?id="));
        Assert.Equal(1, Count("OpenURL: https://play.google.com/store/apps/developer?id="));
    }

    [Fact]
    public void MusicOffIsSavedRestoredAndMutesTheRun()
    {
        Load("Main Menu");
        _SoundManager sound = Find<_SoundManager>();
        // One toggle mutes the menu source and sets the text and sprite to their off state. The
        // click clip is still recorded on the muted source.
        sound.Mute_Resume_Music();
        Assert.True(sound.MainMenuAudioSource.mute);
        Assert.Equal("MUSIC OFF", sound.MusicOnText.text);
        Assert.Equal("MusicOff", sound.MusicOnImage.sprite.name);
        sound.Play_One_Shot_Clip();
        Assert.Equal(new[] { "ButtonClick" }, sound.MainMenuAudioSource.played);

        // After the reload the source is still muted and the text still reads MUSIC OFF, so the
        // off state is kept in prefs.
        Load("Main Menu");
        sound = Find<_SoundManager>();
        Assert.True(sound.MainMenuAudioSource.mute);
        Assert.Equal("MUSIC OFF", sound.MusicOnText.text);
        // Off, then on, then off again, so the Game Play load below starts with music off.
        sound.Mute_Resume_Music();
        Assert.Equal("MUSIC ON", sound.MusicOnText.text);
        sound.Mute_Resume_Music();

        Load("Game Play");
        SoundFxManager fx = SoundFxManager.instance;
        // The saved off state mutes every listed SoundFxManager source in the run, and button
        // clicks still play on them.
        Assert.All(new[] { fx.gameMusic, fx.buttonTapSound, fx.jumpSound, fx.coinCollectSound, fx.gameOverSound, fx.whopSound, fx.gameOverMenuSound }, s => Assert.True(s.mute));
        fx.ButtonClickSound();
        Assert.Equal(new[] { "ButtonClick" }, fx.buttonTapSound.played);
    }

    [Fact]
    public void CharactersAreBrowsedAndBoughtWithDiamonds()
    {
        // 600 diamonds are enough for the 500-diamond character.
        PlayerPrefs.SetInt("TotalDiamonds", 600);
        Load("Main Menu");
        PlayerSelection players = Find<PlayerSelection>();
        players.Next();
        Assert.Equal("Rose", players.PlayerNameText.text);
        Assert.Equal("500", players.PriceButtonText.text);
        // Next on the last character keeps it shown; the list does not wrap.
        players.Next();
        Assert.Equal("Rose", players.PlayerNameText.text);

        // 600 − 500 leaves 100 diamonds, which are saved and shown. The button turns to START,
        // Santa is saved as 1, and both Owned flags are true.
        players.BuyPlayer();
        Assert.Equal(100, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.Equal("START", players.PriceButtonText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Santa"));
        Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("Owned"));
        Assert.Equal("100", UserInterface_Manager.Instance.TotalDiamonds_CS.text);

        // Previous goes back to Lily, who is already owned, so the button reads START.
        players.Previous();
        Assert.Equal("Lily", players.PlayerNameText.text);
        Assert.Equal("START", players.PriceButtonText.text);
    }

    [Fact]
    public void ShortOfDiamondsACharacterOpensTheStore()
    {
        // With no diamonds, buying the 500-diamond character swaps CharacterSelection for the
        // Store and writes no Owned key.
        Load("Main Menu");
        PlayerSelection players = Find<PlayerSelection>();
        players.Next();
        players.BuyPlayer();
        Assert.False(players.CharacterSelection.activeSelf);
        Assert.True(players.Store.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Owned"));
    }

    [Fact]
    public void DressesAreShownAndBoughtWithDiamonds()
    {
        // Exactly 150 diamonds pay for dress 2, which is priced 150, leaving 0. The dress is then
        // marked owned in OwnedDresses.
        PlayerPrefs.SetInt("TotalDiamonds", 150);
        Load("Main Menu");
        PlayerSelection players = Find<PlayerSelection>();
        // BuyDressOne only previews: it puts texture 2 on the material and shows the price, and
        // spends nothing until BuyPlayer.
        players.BuyDressOne(2);
        Assert.Equal("2", players.playerMaterial[0].mainTexture.name);
        Assert.Equal("150", players.PriceButtonText.text);
        players.BuyPlayer();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.Equal("START", players.PriceButtonText.text);
        Assert.True(PlayerPrefsX.GetBoolArray("OwnedDresses")[2]);

        // Dress 3 costs 200, which 0 diamonds can't pay. BuyPlayer then opens the Store, puts the
        // texture back to 0 and shows START.
        players.BuyDressOne(3);
        Assert.Equal("200", players.PriceButtonText.text);
        players.BuyPlayer();
        Assert.Equal("0", players.playerMaterial[0].mainTexture.name);
        Assert.Equal("START", players.PriceButtonText.text);
        Assert.True(players.Store.activeSelf);
    }

    [Fact]
    public void UpgradesCostCoinsFillTheBarsAndDoubleThePrice()
    {
        // Each upgrade costs 500 at first, so three of them take 1600 − 1500 = 100 coins.
        PlayerPrefs.SetInt("TotalCoins", 1600);
        Load("Main Menu");
        _StoreManagers store = _StoreManagers.instance;
        store.BuyMagnet();
        store.BuyJetPack();
        store.Buy_Score_multiplier();

        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("100", UserInterface_Manager.Instance.Total_Coins_Upgrades.text);
        // One level fills each bar to 0.2, sets each duration pref to 12 and raises each price
        // from 500 to 1000.
        Assert.All(new[] { store.MagnetBar, store.JetPack, store.DoubleCoinsBar }, bar => Assert.Equal(0.2f, bar.fillAmount));
        Assert.All(new[] { store.MagnetText, store.JetPackText, store.MultiplierText }, price => Assert.Equal("1000", price.text));
        Assert.All(new[] { "MagnetTime", "Booster", "DoubleCoins" }, key => Assert.Equal(12, PlayerPrefs.GetFloat(key)));
        Assert.Equal(1000, PlayerPrefs.GetInt("ValidCoinsToBuyMagnet"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SMT"));

        // The next price and the bar fill are read back from prefs on reload.
        Load("Main Menu");
        Assert.Equal("1000", _StoreManagers.instance.MagnetText.text);
        Assert.Equal(0.2f, _StoreManagers.instance.MagnetBar.fillAmount);
    }

    [Fact]
    public void ShortOfCoinsTheStoreShowsForHalfASecondButNotOnAFullBar()
    {
        // 100 coins can't pay the 500 price. The store panel opens and has closed by 0.6 s, and no
        // coins are spent.
        PlayerPrefs.SetInt("TotalCoins", 100);
        Load("Main Menu");
        _StoreManagers store = _StoreManagers.instance;
        store.BuyMagnet();
        Assert.True(store._Store.activeSelf);
        Wait(0.6f);
        Assert.False(store._Store.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));

        // With SMT, SFET and SDCD at 1, every bar is full. Buying then spends nothing, even with
        // 5000 coins, and with 0 coins the store does not open either.
        PlayerPrefs.SetFloat("SMT", 1);
        PlayerPrefs.SetFloat("SFET", 1);
        PlayerPrefs.SetFloat("SDCD", 1);
        PlayerPrefs.SetInt("TotalCoins", 5000);
        Load("Main Menu");
        store = _StoreManagers.instance;
        store.BuyJetPack();
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
        PlayerPrefs.SetInt("TotalCoins", 0);
        store.BuyJetPack();
        Assert.False(store._Store.activeSelf);
    }

    [Fact]
    public void PurchasesAnswerUnpaidUnlessPaid()
    {
        Load("Main Menu");
        // The purchase controller registers six products.
        Assert.Equal(6, UnityPurchasing.controller.products.all.Count);
        InAppPurchases.Instance.PurchaseCoinsPackOne();
        // An unpaid purchase logs OnPurchaseFailed and grants no coins.
        Assert.Equal(1, Count("OnPurchaseFailed"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

        Action[] packs = { InAppPurchases.Instance.PurchaseCoinsPackOne, InAppPurchases.Instance.PurchaseCoinsPackTwo, InAppPurchases.Instance.PurchaseCoinsPackThree, InAppPurchases.Instance.PurchaseCoinsPackFour };
        foreach (Action pack in packs)
        {
            // PayNextPurchase makes only the next purchase succeed, so it is called before each
            // pack. The four packs together give 50000 coins.
            UnityPurchasing.PayNextPurchase();
            pack();
        }
        Assert.Equal(50000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("50000", UserInterface_Manager.Instance.totalCoins_CS.text);

        UnityPurchasing.PayNextPurchase();
        InAppPurchases.Instance.PurchaseRemoveAds();
        // After remove ads, ShowAds(0) logs no interstitial line.
        _Ads_Manager.Instance.ShowAds(0);
        Assert.Equal(0, Count("interstitial"));

        UnityPurchasing.PayNextPurchase();
        // Buying all upgrades fills the magnet bar and sets MagnetTime to 30.
        InAppPurchases.Instance.PurchaseAllUpgrades();
        Assert.Equal(1, _StoreManagers.instance.MagnetBar.fillAmount);
        Assert.Equal(30, PlayerPrefs.GetFloat("MagnetTime"));

        InAppPurchases.Instance.RestorePurchases();
        // Restoring is not supported here and logs a failure.
        Assert.Equal(1, Count("RestorePurchases FAIL. Not supported on this platform"));
    }

    [Fact]
    public void ARunCompletesTheCurrentObjectiveOnce()
    {
        // Obj_Coins sets the coin target to 2. Mission texts show the objective index first, here
        // 0 and 2.
        PlayerPrefs.SetInt("Obj_Coins", 2);
        Load("Main Menu");
        Assert.Equal("0. Collect 2 Coins In Single Run.", _ObjectiveManager.Instance.mission1Text.text);
        Assert.Equal("2. Run 500 Meters In Single Run.", _ObjectiveManager.Instance.mission3Text.text);

        Load("Game Play");
        // The tap starts the run and the left swipe changes lane. 16 s of game time ends the run.
        Tap();
        Swipe(-100, 0);
        Wait(16);
        Assert.Equal(MyGame.GameState.GameOver, MyGame.gameState);
        Assert.True(GamePlayGUI.instance.coins >= 2);
        // Completing the coin objective doubles its target from 2 to 4 and moves the current index
        // from 0 to 1.
        Assert.Equal(4, PlayerPrefs.GetInt("Obj_Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Obj_CurrentIndex"));

        Load("Main Menu");
        // The menu shows every mission moved on by one index.
        Assert.Equal("1. Collect 100 Gems In Single Run.", _ObjectiveManager.Instance.mission1Text.text);
        Assert.Equal("3. Score 500 Points In Single Run.", _ObjectiveManager.Instance.mission3Text.text);
    }

    [Fact]
    public void OnlyTheCurrentObjectiveCompletesAndOnlyOncePerRun()
    {
        Load("Main Menu");
        _ObjectiveManager objectives = _ObjectiveManager.Instance;
        // Gems at 1000 while the coin objective is current completes nothing.
        objectives.IsObjectiveComplete(1000, "Gems");
        Assert.False(objectives.IsComplete);
        // 100 coins complete objective 0. The Gems call just after it completes nothing, although
        // Gems is now current: one completion per run, and Obj_Gems stays 100.
        objectives.IsObjectiveComplete(100, "Coins");
        objectives.IsObjectiveComplete(1000, "Gems");
        Assert.Equal(1, PlayerPrefs.GetInt("Obj_CurrentIndex"));
        Assert.Equal(100, PlayerPrefs.GetInt("Obj_Gems"));

        // GetDataFromPrefs reloads the objective data, after which 100 gems meet the target of
        // 100. The target doubles to 200 and the index goes to 2.
        objectives.GetDataFromPrefs();
        objectives.IsObjectiveComplete(100, "Gems");
        Assert.Equal(200, PlayerPrefs.GetInt("Obj_Gems"));
        Assert.Equal(2, PlayerPrefs.GetInt("Obj_CurrentIndex"));
    }

    [Fact]
    public void JetpackAndBoosterPickupsCompleteTheirObjectivesButTheScoreDoesNot()
    {
        PlayerPrefs.SetInt("Obj_CurrentIndex", 5);
        Load("Main Menu");
        _ObjectiveManager objectives = _ObjectiveManager.Instance;
        // At index 5, two jetpack pickups meet the target of 2, which doubles to 4, and the index
        // goes to 6.
        objectives.IsObjectiveComplete(2, "JetPack");
        Assert.Equal(6, PlayerPrefs.GetInt("Obj_CurrentIndex"));
        Assert.Equal(4, PlayerPrefs.GetInt("Obj_JetPackPick"));

        objectives.GetDataFromPrefs();
        // At index 6 even a score of 100000 completes nothing. Two score boosters meet the target
        // of 2, which doubles to 4, and the index wraps from 6 to 0.
        objectives.IsObjectiveComplete(100000, "Score");
        Assert.Equal(6, PlayerPrefs.GetInt("Obj_CurrentIndex"));
        objectives.IsObjectiveComplete(2, "ScoreBooster");
        Assert.Equal(0, PlayerPrefs.GetInt("Obj_CurrentIndex"));
        Assert.Equal(4, PlayerPrefs.GetInt("Obj_Score_Booster"));
    }

    [Fact]
    public void PickingTheLastLetterCompletesTheDailyChallenge()
    {
        Load("Main Menu");
        _DailyChallengeManager daily = _DailyChallengeManager.Instance;
        // On a fresh install the day of the year is saved as LastDay. Challenge 0 starts with its
        // first letter grey, and the fourth letter slot is hidden.
        Assert.Equal(Today, PlayerPrefs.GetInt("LastDay"));
        Assert.Equal(0, daily.currentChallenge);
        Assert.Equal("Grey R", daily.DailyChallengeText_Image[0].sprite.name);
        Assert.True(daily.dailyChallengePanel.activeSelf);
        Assert.False(daily.DailyChallengeText_Image[3].gameObject.activeSelf);

        // The first two letters are already picked and the next letter index is 2, so picking that
        // letter in the run completes the word.
        PlayerPrefs.SetString("IsAlphabetPick", "True|True|False");
        PlayerPrefs.SetInt("_currentAlphabetIndex", 2);
        Load("Game Play");
        Tap();
        Wait(14);
        // Completion gives 500 diamonds, saves the complete flag, shows the timer panel and turns
        // the third letter green.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.Equal(1, PlayerPrefs.GetInt("isChallengeCompletePrefs"));
        Assert.True(_DailyChallengeManager.Instance.timerPanel.activeSelf);
        Assert.Equal("Green N", _DailyChallengeManager.Instance.DailyChallengeText_Image[2].sprite.name);

        // The menu rebuilds the same completed state from prefs.
        Load("Main Menu");
        daily = _DailyChallengeManager.Instance;
        Assert.Equal("Green N", daily.DailyChallengeText_Image[2].sprite.name);
        Assert.True(daily.timerPanel.activeSelf);
        Assert.False(daily.dailyChallengePanel.activeSelf);
    }

    [Fact]
    public void LettersComeInOrderAndAPickedOneIsSkipped()
    {
        PlayerPrefs.SetString("IsAlphabetPick", "False|True|False");
        PlayerPrefs.SetInt("LastDay", Today);
        PlayerPrefs.SetInt("GetCurrentDayChellengedPrefs", 0);
        Load("Game Play");
        _DailyChallengeManager daily = _DailyChallengeManager.Instance;
        // Letters are handed out in turn. Slot 0 gives letter 0, slot 1 is already picked and
        // gives null, then letter 2 comes tagged Alphabet, and the order wraps back to 0.
        Assert.Equal("0", daily.GetAlphabet().name);
        Assert.Null(daily.GetAlphabet());
        GameObject letter = daily.GetAlphabet();
        Assert.Equal("2", letter.name);
        Assert.Equal("Alphabet", letter.tag);
        Assert.Equal("0", daily.GetAlphabet().name);

        // Picking slot 0 saves it as picked but gives no diamonds, because slot 2 is still
        // unpicked.
        daily.UpdateIndexValue(0);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.Equal("True|True|False", PlayerPrefs.GetString("IsAlphabetPick"));
    }

    [Fact]
    public void ANewDayStartsTheNextWord()
    {
        // A LastDay before today starts a new day. The challenge goes from 2 to 0, the complete
        // flag is cleared, the picks reset to three False entries and LastDay becomes today.
        PlayerPrefs.SetInt("LastDay", Today - 1);
        PlayerPrefs.SetInt("GetCurrentDayChellengedPrefs", 2);
        PlayerPrefs.SetInt("isChallengeCompletePrefs", 1);
        PlayerPrefs.SetString("IsAlphabetPick", "True|True|True|True|True");
        Load("Main Menu");
        _DailyChallengeManager daily = _DailyChallengeManager.Instance;
        Assert.Equal(0, daily.currentChallenge);
        Assert.False(daily.isChallengeComplete);
        Assert.Equal("False|False|False", PlayerPrefs.GetString("IsAlphabetPick"));
        Assert.Equal(Today, PlayerPrefs.GetInt("LastDay"));
        Assert.Equal("Grey R", daily.DailyChallengeText_Image[0].sprite.name);
        Assert.True(daily.dailyChallengePanel.activeSelf);
        Assert.False(daily.timerPanel.activeSelf);
    }

    [Fact]
    public void TheTimerCountsDownToMidnight()
    {
        // A challenge completed today shows the timer instead of the challenge panel.
        PlayerPrefs.SetInt("LastDay", Today);
        PlayerPrefs.SetInt("isChallengeCompletePrefs", 1);
        PlayerPrefs.SetInt("GetCurrentDayChellengedPrefs", 0);
        DateTime start = DateTime.Now;
        Load("Main Menu");
        Wait(1);
        _Timer timer = Find<_Timer>();
        // Both 0 and 1 s after start are accepted, because the clock may tick between reading
        // start and the timer reading the time.
        string[] expected = new[] { 0, 1 }.Select(s => Left(start.AddSeconds(s))).ToArray();
        Assert.Contains(timer.timerText.text, expected);
        // Turning the object off and on makes the timer read the clock again, so the next check is
        // timed from a new start.
        timer.gameObject.SetActive(false);
        timer.gameObject.SetActive(true);
        start = DateTime.Now;
        Wait(3);
        expected = new[] { 2, 3 }.Select(s => Left(start.AddSeconds(s))).ToArray();
        Assert.Contains(timer.timerText.text, expected);
    }

    /// <summary>The display a second after the timer read the clock at this time.</summary>
    static string Left(DateTime at)
    {
        // Seconds until the day ends, less the one the timer has already counted. At 23:00:00 the
        // time of day is 82800 s, so 86400 − 1 − 82800 = 3599, shown as 0 : 59 : 59.
        int left = 24 * 3600 - 1 - (int)at.TimeOfDay.TotalSeconds;
        // Hours are not padded; minutes and seconds are padded to two digits.
        return left / 3600 + " : " + (left / 60 % 60).ToString("00") + " : " + (left % 60).ToString("00");
    }

    [Fact]
    public void TheTimerCarriesAcrossMinutesAndHours()
    {
        PlayerPrefs.SetInt("LastDay", Today);
        PlayerPrefs.SetInt("isChallengeCompletePrefs", 1);
        PlayerPrefs.SetInt("GetCurrentDayChellengedPrefs", 0);
        Load("Main Menu");
        _Timer timer = Find<_Timer>();
        (int, int, int, string)[] ticks = { (10, 15, 0, "10 : 14 : 59"), (10, 0, 0, "9 : 59 : 59"), (3, 5, 10, "3 : 05 : 09") };
        foreach ((int hours, int minutes, int seconds, string shown) in ticks)
        {
            foreach ((string field, int value) in new[] { ("hours", hours), ("minutes", minutes), ("seconds", seconds) })
                typeof(_Timer).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(timer, value);
            Wait(1);
            Assert.Equal(shown, timer.timerText.text);
        }
    }

    [Fact]
    public void MissionsTickTheToggleOfTheMatchingMission()
    {
        Load("Main Menu");
        Missions missions = Missions.Instance;
        Assert.Equal("Collect 0200 Coins", missions.Mission1Text.text);
        Assert.Equal("Score 1000 Points", missions.Mission2Text.text);
        // CheckCoins takes the value as text plus a kind. Score with 1000 ticks only toggle 1, and
        // coins with 0200 then tick toggle 0.
        missions.CheckCoins("1000", "Score");
        Assert.True(missions.MissionToggle[1].isOn);
        Assert.False(missions.MissionToggle[0].isOn);
        missions.CheckCoins("0200", "Coins");
        Assert.True(missions.MissionToggle[0].isOn);
    }

    [Fact]
    public void LeaderBoardPanelReachesTheServices()
    {
        Load("Main Menu");
        LeaderBoardTest board = Find<LeaderBoardTest>();
        // Each leader board button logs its own service call once: sign-in, a score of 500,
        // showing the board and interstitial 0.
        board.OnGPSSignInClicked();
        board.OnGPSHighScoreClicked();
        board.OnGPSShowScoreClicked();
        board.ShowConsoliAds();
        Assert.Equal(1, Count("GoogleGameCenter sign-in"));
        Assert.Equal(1, Count("submit score 500 to YOUR_LEADERBOARD_ID"));
        Assert.Equal(1, Count("show leaderboard YOUR_LEADERBOARD_ID"));
        Assert.Equal(1, Count("interstitial asked for: 0"));
    }

    [Fact]
    public void SettingsSaveLoadAndReset()
    {
        MyGame.bestScore = 7;
        MyGame.boostPowerCount = 2;
        MyGame.MegnetPowerCount = 3;
        // Saving, zeroing the statics and loading again brings back 7, 2 and 3.
        MyGame.SaveGameSettings();
        MyGame.bestScore = MyGame.boostPowerCount = MyGame.MegnetPowerCount = 0;
        MyGame.LoadGameSettings();
        Assert.Equal((7, 2, 3), (MyGame.bestScore, MyGame.boostPowerCount, MyGame.MegnetPowerCount));

        PlayerPrefs.SetInt("TotalCoins", 5);
        // Reset deletes TotalCoins and saves Best Score as 0, while Boost Power keeps 2.
        MyGame.Reset();
        Assert.False(PlayerPrefs.HasKey("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Best Score", -1));
        Assert.Equal(2, PlayerPrefs.GetInt("Boost Power"));
        // These statics outlive the test while PlayerPrefs is cleared between tests, so they are
        // zeroed here.
        MyGame.boostPowerCount = MyGame.MegnetPowerCount = 0;
    }

    [Fact]
    public void ArraysRoundTripInPrefs()
    {
        // Setters take values as params. The string array setter has an overload that takes a
        // separator character.
        PlayerPrefsX.SetBoolArray("b", true, false);
        PlayerPrefsX.SetIntArray("i", 3, -4);
        PlayerPrefsX.SetFloatArray("f", 1.5f, 2);
        PlayerPrefsX.SetStringArray("s", "a", "b c");
        PlayerPrefsX.SetStringArray("t", ',', "x", "y");
        PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3));
        Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
        // The key exists, so the default 0 and length 5 are not used.
        Assert.Equal(new[] { 3, -4 }, PlayerPrefsX.GetIntArray("i", 0, 5));
        Assert.Equal(new[] { 1.5f, 2 }, PlayerPrefsX.GetFloatArray("f"));
        Assert.Equal(new[] { "a", "b c" }, PlayerPrefsX.GetStringArray("s"));
        Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("t", ','));
        Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsX.GetVector3("v"));
    }

    [Fact]
    public void EmptyOrMissingArraysGiveTheDefaults()
    {
        // A setter with no values returns false and writes no key.
        Assert.False(PlayerPrefsX.SetBoolArray("b"));
        Assert.False(PlayerPrefsX.SetIntArray("i"));
        Assert.False(PlayerPrefsX.SetStringArray("s"));
        Assert.False(PlayerPrefs.HasKey("b"));
        // A missing key reads as an empty array or Vector3.zero.
        Assert.Empty(PlayerPrefsX.GetBoolArray("b"));
        Assert.Empty(PlayerPrefsX.GetFloatArray("f"));
        Assert.Empty(PlayerPrefsX.GetStringArray("s"));
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("v"));
        // Given a default and a length, a missing key reads as that many copies of the default.
        Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("b", true, 2));
        Assert.Equal(new[] { 7f, 7f, 7f }, PlayerPrefsX.GetFloatArray("f", 7, 3));
        Assert.Equal(new[] { "-", "-" }, PlayerPrefsX.GetStringArray("s", "-", 2));
        PlayerPrefs.SetString("s", "");
        // A stored empty string reads as one empty element, not as an empty array.
        Assert.Equal(new[] { "" }, PlayerPrefsX.GetStringArray("s"));
    }

    [Fact]
    public void ASecondDataManagerDestroysItself()
    {
        Load("Main Menu");
        DataManager first = DataManager.data;
        // The clone destroys itself within 0.1 s and DataManager.data still points to the first.
        // The == null checks use Unity's test for destroyed objects.
        GameObject second = UnityEngine.Object.Instantiate(first.gameObject);
        Wait(0.1f);
        Assert.Same(first, DataManager.data);
        Assert.True(second == null);
        Assert.False(first == null);
    }
}
