// The two scenes, "Main Menu" (build index 0) and "Game Play" (build index 1), as plain data like a
// Unity scene file: the objects, the game's components and the fields that the editor would set.
// Art and sound are blank placeholders; they and the prefabs are made once and shared by both scenes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes in code, the way a scene file would describe them. The static constructor
/// runs once and makes the assets and prefabs, which both scenes then share: dress textures, player
/// materials, the pooled obstacles, the coin, the letters and the three blocks. Register hands
/// MainMenu and GamePlay to Engine as the builders for build indexes 0 and 1. Each builder uses the
/// small helpers at the end (Obj, Add, Hidden, Source, Asset, Pickup) to create objects and fill
/// the fields that the editor would set. The buttons table is read by Program to decide which
/// method names a typed command may call in the active scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Cache keyed by type name plus asset name, so Asset&lt;AudioClip&gt;("ButtonClick") gives the
    /// same clip to both scenes' sound managers, while a Sprite and an AudioClip with the same name
    /// stay separate.
    /// </summary>
    static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
    /// <summary>
    /// One prefab per distinct letter of RUN, STAR and CANDY, so words that share a letter (R, N,
    /// A) point at the same prefab.
    /// </summary>
    static readonly Dictionary<char, GameObject> letters = new Dictionary<char, GameObject>();
    /// <summary>
    /// Parallel to PlayerSelection's 12 dress prices and newDress flags; entries 0 and 6 are the
    /// two players' starting dresses, the ones playerMaterials uses.
    /// </summary>
    static readonly Texture[] dressTextures = new Texture[12];
    static readonly Material[] playerMaterials = new Material[2];
    static readonly GameObject redTrain, greenTrain, slantTrain, smallBarigade, largeBarigade, coin, firstBlock;
    static readonly GameObject[] blockPrefabs;

    static Scenes()
    {
        // Textures are named "0" to "11", so each is fetched through the cache by its index.
        for (int i = 0; i < dressTextures.Length; i++)
            dressTextures[i] = Asset<Texture>(i.ToString());
        playerMaterials[0] = new Material { name = "Lily", mainTexture = dressTextures[0] };
        playerMaterials[1] = new Material { name = "Rose", mainTexture = dressTextures[6] };

        // Trains are 2.5 wide, 4 high and 20 long; barricades are 1 long, the small one 1 high and
        // the large one 3 high.
        redTrain = Obstacle("RedTrain", new Vector3(2.5f, 4, 20));
        greenTrain = Obstacle("GreenTrain", new Vector3(2.5f, 4, 20));
        slantTrain = Obstacle("SlantTrain", new Vector3(2.5f, 4, 20));
        smallBarigade = Obstacle("SmallBarigade", new Vector3(2.5f, 1, 1));
        largeBarigade = Obstacle("LargeBarigade", new Vector3(2.5f, 3, 1));
        // With no parent, Pickup ignores the position, so this is the coin prefab that coinPool
        // copies.
        coin = Coin(null, 0, 0);
        // Letters are made here only as unplaced prefabs tagged "Alphabet"; PlatformManager places
        // the one that _DailyChallengeManager hands out.
        foreach (char c in "RUNSTACDY")
            letters[c] = Pickup("Letter " + c, "Alphabet", null, 0, 0, 0);

        // Items lie at z = 20, 40 and 60 of a block; a train spans 20. Pickups lie clear of the items of both
        // side lanes, so that a mirrored block keeps them clear; the gem, grown to 5 when the coin collector
        // touches it, too. The first block leaves the middle lane open.
        ItemType N = ItemType.None, T = ItemType.Train, S = ItemType.SlantTrain, B = ItemType.Barigade;
        // Each lane array gives the items at z 20, 40 and 60; here only the side lanes have
        // something, a train at z 60.
        firstBlock = Block("FirstBlock", new[] { N, N, T }, new[] { N, N, N }, new[] { N, N, T });
        // The magnet sits at z 5 in the middle lane, before any item of the block.
        Pickup("Magnet", "Magnet", firstBlock.transform, 0, 1, 5).AddComponent<RotationScript>().rotate = true;
        // Left-lane coins from z 10 to 40, so 7 coins, all before that lane's train at z 60.
        Coins(firstBlock.transform, -3, 10, 40);

        // Left train at z 20, a middle barricade and a right slant train at z 60.
        GameObject jetPackBlock = Block("JetPackBlock", new[] { T, N, N }, new[] { N, N, B }, new[] { N, N, S });
        // Middle lane from z 10 to 30 is 5 coins, then the gem at 35 and the jetpack at 40, all
        // before the middle barricade at 60.
        Coins(jetPackBlock.transform, 0, 10, 30);
        Pickup("Gem", "Gem", jetPackBlock.transform, 0, 1, 35).AddComponent<ActionOnCollision>();
        Pickup("JetPack", "JetPack", jetPackBlock.transform, 0, 1, 40);

        // Left barricade at 20 and train at 60, middle barricade at 60, right slant train at 40.
        GameObject boosterBlock = Block("BoosterBlock", new[] { B, N, T }, new[] { N, N, B }, new[] { N, S, N });
        Pickup("ScoreBooster", "ScoreBooster", boosterBlock.transform, 0, 1, 10).AddComponent<ScaleUpDown>();
        // Middle lane from z 15 to 40 is 6 coins, after the score booster at z 10.
        Coins(boosterBlock.transform, 0, 15, 40);
        // Pickup adds the BoxCollider first, so Body's GetComponent finds it; the hammer stands in
        // the left lane at z 40 on layer 12.
        Body(Pickup("Hammer", "Obstacle", boosterBlock.transform, -3, 0, 40), new Vector3(2.5f, 3, 1)).AddComponent<HammerMovement>().direction = 90;
        // The first block is also one of the blocks that can be picked later.
        blockPrefabs = new[] { firstBlock, jetPackBlock, boosterBlock };
    }

    /// <summary>The methods that each scene's UI buttons call, bound as a scene file binds them.</summary>
    public static readonly Dictionary<string, string[]> buttons = new Dictionary<string, string[]>
    {
        ["Main Menu"] = new[] { "GameStart", "GameExit", "RateUs", "MoreApps", "Mute_Resume_Music", "Play_One_Shot_Clip", "Next", "Previous",
            "BuyPlayer", "BuyDressOne", "BuyMagnet", "BuyJetPack", "Buy_Score_multiplier", "PurchaseCoinsPackOne", "PurchaseCoinsPackTwo",
            "PurchaseCoinsPackThree", "PurchaseCoinsPackFour", "PurchaseRemoveAds", "PurchaseAllUpgrades", "RestorePurchases",
            "OnGPSSignInClicked", "OnGPSHighScoreClicked", "OnGPSShowScoreClicked", "ShowConsoliAds", "Reset", "CheckCoins" },
        ["Game Play"] = new[] { "GamePause", "GameResume", "RestartGame", "BackToMainMenu", "ButtonClickSound", "ActiveRandom" },
    };

    /// <summary>
    /// The indexes are the build indexes: Main Menu is 0 and Game Play is 1.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene(0, "Main Menu", MainMenu);
        Engine.AddScene(1, "Game Play", GamePlay);
    }

    static void MainMenu()
    {
        Add<DataManager>("DataManager", null);
        Add<_Ads_Manager>("Ads Manager", null);
        Add<InAppPurchases>("InAppPurchases", null);
        Add<DontDestroy>("GameAnalytics", null);
        Add<DoNotDistroy>("ConsoliAds", null);
        Add<MyGame>("Settings", null);
        // The menu panels, stores, selection UI, objectives and daily challenge all hang under
        // this canvas; the managers above and the Play button stay at the root.
        Transform canvas = Obj("Canvas", null).transform;

        GameObject mainMenu = Obj("MainMenu", canvas);
        _SoundManager sound = Add<_SoundManager>("Music", mainMenu.transform);
        sound.MainMenuAudioSource = Source("MainMenuMusic", sound.transform, "MainMenuMusic");
        sound.ButtonClickClip = Asset<AudioClip>("ButtonClick");
        sound.MainMenuClip = Asset<AudioClip>("MainMenuMusic");
        sound.MusicOnImage = Add<Image>("MusicButton", mainMenu.transform);
        sound.MusicOnText = Add<Text>("MusicText", mainMenu.transform);
        sound.MusicOnSprite = Asset<Sprite>("MusicOn");
        sound.MusicOffSprite = Asset<Sprite>("MusicOff");
        Add<LeaderBoardTest>("LeaderBoard", mainMenu.transform);
        GameObject exitMenu = Obj("ExitMenu", canvas);
        exitMenu.AddComponent<AndroidScript>();
        // AndroidScript is added while the exit menu is still active, and only then hidden.
        exitMenu.SetActive(false);

        GameObject store = Obj("Store", canvas);
        GameObject upgradeStore = Obj("UpgradeStore", canvas);
        // One _StoreManagers sits on the upgrade store and holds both store panels, so it can
        // switch between them.
        _StoreManagers upgrades = upgradeStore.AddComponent<_StoreManagers>();
        upgrades._Store = store;
        upgrades._UpgradeStore = upgradeStore;
        upgrades.MagnetBar = Add<Image>("MagnetBar", upgradeStore.transform);
        upgrades.JetPack = Add<Image>("JetPackBar", upgradeStore.transform);
        upgrades.DoubleCoinsBar = Add<Image>("MultiplierBar", upgradeStore.transform);
        // All three upgrade bars start empty.
        upgrades.MagnetBar.fillAmount = upgrades.JetPack.fillAmount = upgrades.DoubleCoinsBar.fillAmount = 0;
        upgrades.MagnetText = Add<Text>("MagnetPrice", upgradeStore.transform);
        upgrades.JetPackText = Add<Text>("JetPackPrice", upgradeStore.transform);
        upgrades.MultiplierText = Add<Text>("MultiplierPrice", upgradeStore.transform);

        GameObject selection = Obj("CharacterSelection", canvas);
        PlayerSelection players = selection.AddComponent<PlayerSelection>();
        players._Player = new[] { Obj("Lily", null), Obj("Rose", null) };
        players._playerNames = new List<string> { "Lily", "Rose" };
        // Each player's dress panel starts hidden.
        players._DressPanel = new[] { Hidden(Obj("Lily Dresses", selection.transform)), Hidden(Obj("Rose Dresses", selection.transform)) };
        // Player_Price and isBuy run parallel to _Player: Lily is free and owned, Rose costs 500
        // and is not owned.
        players.Player_Price = new List<int> { 0, 500 };
        players.PriceButtonText = Add<Text>("PriceButton", selection.transform);
        players.PlayerNameText = Add<Text>("PlayerName", selection.transform);
        players.coinImage = Add<Image>("PriceCoin", selection.transform);
        players.isBuy = new[] { true, false };
        // The selection points lie at x 10, 0 and -10.
        players.RightPoint = Obj("RightPoint", null, 10).transform;
        players.CenterPoint = Obj("CenterPoint", null).transform;
        players.LeftPoint = Obj("LeftPoint", null, -10).transform;
        players.Store = store;
        players.CharacterSelection = selection;
        players.newDress = new bool[12];
        players.newDress[0] = players.newDress[6] = true;
        players.dress_price = new List<int> { 0, 100, 150, 200, 250, 300, 0, 100, 150, 200, 250, 300 };
        // These are the same Material objects that GamePlay gives to Checking, so a change made
        // here is seen there.
        players.playerMaterial = playerMaterials;
        players.player_Dress_Texture = dressTextures;

        UserInterface_Manager ui = canvas.gameObject.AddComponent<UserInterface_Manager>();
        ui.MainMenu = mainMenu;
        ui.ExitMenu = exitMenu;
        ui.DemoPlayer = new[] { Hidden(Obj("Demo Lily", null)), Hidden(Obj("Demo Rose", null)) };
        // Three texts named "Coins" and three named "Diamonds" sit under different parents;
        // Program prints parent/name, which tells them apart.
        ui.totalCoins_CS = Add<Text>("Coins", selection.transform);
        ui.TotalDiamonds_CS = Add<Text>("Diamonds", selection.transform);
        ui.Total_CoinsStore = Add<Text>("Coins", store.transform);
        ui.TotalDiamonds_Store = Add<Text>("Diamonds", store.transform);
        ui.Total_Coins_Upgrades = Add<Text>("Coins", upgradeStore.transform);
        ui.TotalDiamonds_Upgrades = Add<Text>("Diamonds", upgradeStore.transform);
        // The store is hidden only after its texts have been handed to the UI manager.
        store.SetActive(false);

        GameObject missionsPanel = Obj("Missions", canvas);
        Missions missions = missionsPanel.AddComponent<Missions>();
        missions.Mission1Text = Add<Text>("Mission1", missionsPanel.transform);
        missions.Mission2Text = Add<Text>("Mission2", missionsPanel.transform);
        missions.MissionToggle = new[] { Add<Toggle>("Mission1Done", missionsPanel.transform), Add<Toggle>("Mission2Done", missionsPanel.transform) };
        Objectives(canvas);
        DailyChallenge(canvas);

        MyButtonScript play = Add<MyButtonScript>("Play", null);
        play.gameObject.AddComponent<BoxCollider>();
        // The button calls MainMenuScreen's PlayButtonClicked; Program's click command finds this
        // object by the name "Play".
        play.scriptToCall = Add<MainMenuScreen>("MainMenuScreen", null);
        play.methodToInvoke = "PlayButtonClicked";
        play.soundOnClick = Source("ClickSound", play.transform, "ButtonClick");
    }

    static void GamePlay()
    {
        Add<DataManager>("DataManager", null);
        Add<_Ads_Manager>("Ads Manager", null);
        SoundFxManager sounds = Add<SoundFxManager>("SoundFxManager", null);
        sounds.gameMusic = Source("GameMusic", sounds.transform, "GameMusic");
        sounds.buttonTapSound = Source("ButtonTap", sounds.transform, "ButtonClick");
        sounds.jumpSound = Source("Jump", sounds.transform, "Jump");
        sounds.coinCollectSound = Source("CoinCollect", sounds.transform, "CoinCollect");
        sounds.gameOverSound = Source("GameOver", sounds.transform, "GameOver");
        sounds.whopSound = Source("Whop", sounds.transform, "Whop");
        sounds.gameOverMenuSound = Source("GameOverMenu", sounds.transform, "GameOverMenu");
        // This is the same ButtonClick clip as the main menu's, through the asset cache.
        sounds._ButtonClickSound = Asset<AudioClip>("ButtonClick");

        GameManager game = Add<GameManager>("GameManager", null);
        // The lanes lie at x -3, 0 and 3, which is where the blocks put their side-lane coins and
        // the hammer.
        game.lanePositions = new float[] { -3, 0, 3 };
        game.numberOfUpperCoins = 30;
        game.jetPackHeight = 8;
        game.gapBetweenCoins = 4;
        game.gameObject.AddComponent<UpperCoinsScript>();
        game.gameObject.AddComponent<SwipeControl>();
        ObjectPoolingManager pools = Add<ObjectPoolingManager>("ObjectPoolingManager", null);
        // Each pool gets one of the prefabs from the static constructor and makes copies of it on
        // demand.
        pools.redTrainPool = new ObjectPool { prefab = redTrain };
        pools.greenTrainPool = new ObjectPool { prefab = greenTrain };
        pools.slantTrainPool = new ObjectPool { prefab = slantTrain };
        pools.smallBarigadePool = new ObjectPool { prefab = smallBarigade };
        pools.largeBarigadePool = new ObjectPool { prefab = largeBarigade };
        pools.coinPool = new ObjectPool { prefab = coin };
        BlockManager blocks = Add<BlockManager>("BlockManager", null);
        blocks.firstBlock = firstBlock;
        blocks.blockPrefabs = blockPrefabs;
        blocks.testBlocks = new GameObject[0];
        PlatformManager platforms = Add<PlatformManager>("PlatformManager", null);
        // There are 3 platforms of length 80 at z 0, 80 and 160; RePosition moves one ahead by 80
        // × 3 = 240, so the platform at 0 goes to 240.
        platforms.platformLength = 80;
        platforms.numberOfPlatforms = 3;
        for (int i = 0; i < 3; i++)
            Add<DestroyPointOnPlatform>("DestroyPoint", Obj("Platform " + i, null, 0, 0, 80 * i).transform, 0, 0, 80);

        GameObject player = Obj("Player", null);
        player.tag = "Player";
        // The player is on layer 10, the coin collector on 11 and obstacle bodies on 12.
        player.layer = 10;
        PlayerScript runner = player.AddComponent<PlayerScript>();
        runner.controller = player.AddComponent<CharacterController>();
        player.AddComponent<PlayerPowerManager>();
        Animation animation = player.AddComponent<Animation>();
        // These are the three clip names, with their lengths in seconds.
        animation.AddClip("Run", 0.7f);
        animation.AddClip("Jump", 0.8f);
        animation.AddClip("Roll", 0.8f);
        player.AddComponent<PlayerAnimationController>()._animation = animation;
        BoxCollider collector = Add<BoxCollider>("CoinCollector", player.transform, 0, 0, 10);
        collector.tag = "CoinCollector";
        collector.gameObject.layer = 11;
        collector.isTrigger = true;
        // The collector sits at local z 10 and is 20 deep, so it covers z 0 to 20 ahead of the
        // player; at 10 wide it reaches x -5 to 5, which spans all three lanes.
        collector.size = new Vector3(10, 4, 20);
        Checking checking = player.AddComponent<Checking>();
        // The player starts in Lily's material, shared with the main menu.
        checking.currentMaterial = playerMaterials[0];
        checking.Objects = Obj("Crown", player.transform);
        player.AddComponent<SetActiveOnDisable>().BoomStick = Obj("BoomStick", player.transform);

        // The camera starts 5 up and 10 behind the origin.
        GameObject camera = Obj("Main Camera", null, 0, 5, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollowScript>();
        camera.AddComponent<TakingScreenShots>();

        // The pause menu is made first, so that its objectives start before PauseScreenScript hides it.
        GameObject pauseMenu = Obj("PauseMenu", null);
        Objectives(pauseMenu.transform);
        GameObject hud = Obj("Hud", null);
        GamePlayGUI gui = hud.AddComponent<GamePlayGUI>();
        gui.scoreText = Add<Text>("Score", hud.transform);
        gui.coinsText = Add<Text>("Coins", hud.transform);
        gui.gemsText = Add<Text>("Gems", hud.transform);
        // The power bar gets both OnDisableComponents and an Image.
        Add<OnDisableComponents>("PowerBar", hud.transform).gameObject.AddComponent<Image>();
        DailyChallenge(hud.transform);
        PauseScreenScript pause = Add<PauseScreenScript>("PauseScreen", null);
        pause.Hud = hud;
        pause.PauseMenu = pauseMenu;

        GameOverPopupScript popup = Add<GameOverPopupScript>("GameOverPopup", null);
        popup.scoreText = Add<TextMesh>("ScoreText", popup.transform);
        // Makes two buttons that call RestartButtonClicked and MainMenuButtonClicked on the popup,
        // both with the gameplay tap sound.
        foreach (string button in new[] { "Restart", "MainMenu" })
        {
            MyButtonScript click = Add<MyButtonScript>(button, popup.transform);
            click.gameObject.AddComponent<BoxCollider>();
            click.scriptToCall = popup;
            click.methodToInvoke = button + "ButtonClicked";
            click.soundOnClick = sounds.buttonTapSound;
        }
        // The popup is hidden only after its children are built; GameManager.GameOver shows it
        // again.
        game.gameOverPopup = Hidden(popup.gameObject);

        Add<SimpleTranslation>("Cloud", null, 0, 30, 100).direction = new Vector3(0, 0, 1);
        TranslationScript bird = Add<TranslationScript>("Bird", null, 5, 10, 60);
        bird.gameObject.AddComponent<Renderer>();
        bird.translate = bird.startFromBeginning = true;
        ActiveRandomLine paths = Add<ActiveRandomLine>("TrainPaths", null);
        paths.trainsPath = new[] { Obj("Path 0", paths.transform), Obj("Path 1", paths.transform), Obj("Path 2", paths.transform) };
        Add<DestroyOnStart>("EditorGuide", null);
    }

    /// <summary>
    /// Called for both the menu canvas and the pause menu, so each scene gets its own objective
    /// manager, starting from an empty list.
    /// </summary>
    static void Objectives(Transform parent)
    {
        GameObject panel = Obj("Objectives", parent);
        panel.AddComponent<DataPresistance>();
        _ObjectiveManager objectives = panel.AddComponent<_ObjectiveManager>();
        objectives._objectivesList = new List<string>();
        objectives.mission1Text = Add<Text>("Objective1", panel.transform);
        objectives.mission2Text = Add<Text>("Objective2", panel.transform);
        objectives.mission3Text = Add<Text>("Objective3", panel.transform);
    }

    static void DailyChallenge(Transform parent)
    {
        _DailyChallengeManager daily = Add<_DailyChallengeManager>("DailyChallengeManager", parent);
        GameObject panel = Obj("DailyChallenge", parent);
        daily.dailyChallengePanel = panel;
        daily.layoutgroup = panel.AddComponent<HorizontalLayoutGroup>();
        // There are 8 slots, more than the 5 letters of CANDY, and each starts hidden.
        daily.DailyChallengeText_Image = new Image[8];
        for (int i = 0; i < 8; i++)
            daily.DailyChallengeText_Image[i] = Hidden(Obj("Letter" + i, panel.transform)).AddComponent<Image>();
        GameObject timer = Obj("TimerPanel", parent);
        timer.AddComponent<_Timer>().timerText = Add<Text>("Timer", timer.transform);
        // The timer panel is hidden only after its _Timer and text are set.
        daily.timerPanel = Hidden(timer);
        daily.IsAlphabetPicked = new List<bool>();
        daily._AllWords = new List<Words>();
        foreach (string text in new[] { "RUN", "STAR", "CANDY" })
        {
            // For each word, the letters, prefabs and picked flags are kept in parallel lists,
            // with one grey and one green sprite per letter.
            Words word = new Words { Alphabets = new List<char>(text), CollectableAlphabets = new List<GameObject>(), IsAlphabetPicked = new List<bool>() };
            word.GreyAlphabet = new Sprite[text.Length];
            word.GreenAlphabet = new Sprite[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                word.CollectableAlphabets.Add(letters[text[i]]);
                word.IsAlphabetPicked.Add(false);
                // Sprites named "Grey A" and so on come through the cache, so STAR and CANDY share
                // the same A sprites.
                word.GreyAlphabet[i] = Asset<Sprite>("Grey " + text[i]);
                word.GreenAlphabet[i] = Asset<Sprite>("Green " + text[i]);
            }
            daily._AllWords.Add(word);
        }
    }

    static GameObject Block(string name, ItemType[] left, ItemType[] center, ItemType[] right)
    {
        // The block is made through Engine.Asset, like the obstacle and pickup prefabs, not as a
        // scene object.
        BlockScript block = Engine.Asset(new GameObject(name)).AddComponent<BlockScript>();
        block.leftLaneItem = left;
        block.centerLaneItem = center;
        block.rightLaneItem = right;
        return block.gameObject;
    }

    /// <summary>A pooled obstacle: a prefab whose Body is the obstacle's trigger.</summary>
    static GameObject Obstacle(string name, Vector3 size)
    {
        // The obstacle root holds a single child, "Body", which is tagged Obstacle and carries
        // DestroyObstacle.
        GameObject obstacle = Engine.Asset(new GameObject(name));
        Body(Pickup("Body", "Obstacle", obstacle.transform, 0, 0, 0), size).AddComponent<DestroyObstacle>();
        return obstacle;
    }

    /// <summary>An obstacle's trigger stands on the ground, on layer 12, which the hammers leave alone.</summary>
    static GameObject Body(GameObject body, Vector3 size)
    {
        body.layer = 12;
        BoxCollider box = body.GetComponent<BoxCollider>();
        box.size = size;
        // Raising the centre by half the height puts the box's bottom at y 0: for the large
        // barricade, a height of 3 gives a centre of 1.5, so the box spans 0 to 3.
        box.center = new Vector3(0, size.y / 2, 0);
        return body;
    }

    static void Coins(Transform block, float x, float fromZ, float toZ)
    {
        // Both ends are included and the step is 5, so z 10 to 40 gives 10, 15, 20, 25, 30, 35 and
        // 40.
        for (float z = fromZ; z <= toZ; z += 5)
            Coin(block, x, z);
    }

    static GameObject Coin(Transform parent, float x, float z)
    {
        // Coins float at y 1; the Model child carries the renderer that CoinScript is given.
        GameObject coin = Pickup("Coin", "Coin", parent, x, 1, z);
        GameObject model = Obj("Model", coin.transform);
        model.AddComponent<Renderer>();
        coin.AddComponent<CoinScript>().coinRenderer = model;
        return coin;
    }

    /// <summary>A trigger with this tag at a place in its parent; a prefab when it has no parent.</summary>
    static GameObject Pickup(string name, string tag, Transform parent, float x, float y, float z)
    {
        // The x, y and z values are only used when there is a parent.
        GameObject pickup = parent == null ? Engine.Asset(new GameObject(name)) : Obj(name, parent, x, y, z);
        pickup.tag = tag;
        pickup.AddComponent<BoxCollider>().isTrigger = true;
        return pickup;
    }

    static AudioSource Source(string name, Transform parent, string clip)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.clip = Asset<AudioClip>(clip);
        return source;
    }

    static T Asset<T>(string name) where T : Object, new()
    {
        // The key is the type name followed by the name, so Asset<Sprite>("MusicOn") is stored
        // under "SpriteMusicOn"; the first request makes the asset and later requests return it.
        if (!assets.TryGetValue(typeof(T).Name + name, out Object asset))
            assets[typeof(T).Name + name] = asset = new T { name = name };
        return (T)asset;
    }

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the local position, so x, y and z are relative to the parent;
        // with no parent they are world coordinates.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component
    {
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    static GameObject Hidden(GameObject go)
    {
        // Returns the same object, so calls can be chained, as in Hidden(...).AddComponent.
        go.SetActive(false);
        return go;
    }
}
