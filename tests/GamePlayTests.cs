/*
 * Plays the Game Play and Main Menu scenes frame by frame and checks the run's rules against the
 * game's singletons, PlayerPrefs, object positions and the messages counted with Count. Each test
 * loads a scene through the GameTest helpers. It drives the scene with taps, swipes, clicks or
 * direct Input presses, lets time pass with Wait or single Engine.Frame steps, then asserts on
 * state such as MyGame.gameState, the player's transform and the GamePlayGUI counters. PlayerPrefs
 * live in static memory, so a value the scene must read is set before Load. Overrides of
 * BlockManager.testBlocks and the random seed come after Load, before the run begins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Reads PlayerScript.instance on every access, so after a restart or reload it follows
    /// whichever player that field then holds.
    /// </summary>
    static Transform Player
    {
        get { return PlayerScript.instance.transform; }
    }

    [Fact]
    public void ATapStartsTheRunAndTheScoreGrowsWithDistance()
    {
        Load("Game Play");
        Assert.Equal(MyGame.GameState.Start, MyGame.gameState);
        // A full second before the tap leaves the player at z 0, so nothing moves while the state
        // is Start.
        Wait(1);
        Assert.Equal(0, Player.position.z);
        Tap();
        Assert.Equal(MyGame.GameState.Playing, MyGame.gameState);
        Wait(1);
        // One second of play covers 19 to 23 units, about 20 per second. The score is the whole
        // distance or one less, so at z 21.4 it may be 20 or 21.
        Assert.InRange(Player.position.z, 19, 23);
        Assert.InRange(GamePlayGUI.instance.score, (int)Player.position.z - 1, (int)Player.position.z);
        // The HUD text must show the same number as the score field.
        Assert.Equal(GamePlayGUI.instance.score.ToString(), GamePlayGUI.instance.scoreText.text);
    }

    [Fact]
    public void SwipesChangeLaneWithinTheTrackJumpOnceAndRoll()
    {
        Load("Game Play");
        Tap();
        // Lanes run 0 to 2 from the middle lane 1. Two right swipes reach 2, and three left swipes
        // stop at 0 rather than going below it.
        Swipe(100, 0);
        Swipe(100, 0);
        Assert.Equal(2, PlayerScript.instance.currentLane);
        Swipe(-100, 0);
        Swipe(-100, 0);
        Swipe(-100, 0);
        Assert.Equal(0, PlayerScript.instance.currentLane);
        Wait(0.5f);
        // Half a second is enough to slide fully into lane 0, which sits at x -3.
        Assert.Equal(-3, Player.position.x);

        Swipe(0, 100);
        Wait(0.2f);
        Animation animation = PlayerAnimationController.instance._animation;
        Assert.True(animation.IsPlaying("Jump"));
        Assert.True(Player.position.y > 1);
        // A second up-swipe while airborne must not jump again, so only one jump sound is played.
        Swipe(0, 100);
        Assert.Single(SoundFxManager.instance.jumpSound.played);
        Swipe(0, -100);
        Assert.True(animation.IsPlaying("Roll"));
        // The roll ends within a second.
        Wait(1);
        Assert.False(animation.IsPlaying("Roll"));
        // A diagonal of (-50, -87) is about 30 degrees off straight down and still counts as a
        // roll.
        Swipe(-50, -87);
        Assert.True(animation.IsPlaying("Roll"));
    }

    [Fact]
    public void ASwipeUnderTwentyPointsDoesNothing()
    {
        Load("Game Play");
        Tap();
        // Each swipe is 19 points, one under the threshold. None may change lane, jump or roll.
        Swipe(19, 0);
        Swipe(0, 19);
        Swipe(0, -19);
        Assert.Equal(1, PlayerScript.instance.currentLane);
        Assert.Empty(SoundFxManager.instance.jumpSound.played);
        Assert.False(PlayerAnimationController.instance._animation.IsPlaying("Roll"));
    }

    [Fact]
    public void PlatformsMovedAheadGetTheFirstBlockThenRandomOnes()
    {
        Load("Game Play");
        Tap();
        // After 5.5 seconds Platform 0 has been moved ahead to z 240 and carries the first block,
        // whose two obstacles sit in the outer lanes at z 300.
        Wait(5.5f);
        Assert.Equal(240, GameObject.Find("Platform 0").transform.position.z);
        Transform blocks = GameObject.Find("All Blocks").transform;
        Assert.Equal("FirstBlock(Clone)", blocks.GetChild(0).name);
        Vector3[] obstacles = Object.FindObjectsOfType<DestroyObstacle>().Select(o => o.transform.position).ToArray();
        Assert.Equal(new[] { new Vector3(-3, 0, 300), new Vector3(3, 0, 300) }, obstacles.OrderBy(p => p.x));

        // Four more seconds move Platform 1 to z 320, 80 past Platform 0, and add a second block
        // drawn from the three prefabs.
        Wait(4);
        Assert.Equal(320, GameObject.Find("Platform 1").transform.position.z);
        Assert.Equal(2, blocks.childCount);
        Assert.Contains(blocks.GetChild(1).name, new[] { "FirstBlock(Clone)", "JetPackBlock(Clone)", "BoosterBlock(Clone)" });
        // The player, left in the middle lane, passes the first block's obstacles at z 300 without
        // a crash.
        Wait(8);
        Assert.True(Player.position.z > 330);
        Assert.Equal(MyGame.GameState.Playing, MyGame.gameState);
    }

    [Fact]
    public void BlocksCycleTestBlocksKeepOneColourPerTrainAndAreSometimesMirrored()
    {
        Load("Game Play");
        // Seeding after Load fixes the random choices of all twenty GenerateBlock calls below, so
        // the mirror and colour checks see the same sequence every time.
        Random.InitState(1);
        GameObject block = TestBlock(ItemType.Train, ItemType.Train, ItemType.None, ItemType.SlantTrain, ItemType.Barigade);
        // Test blocks are used in turn, so the generated names go TestBlock, JetPackBlock,
        // TestBlock.
        BlockManager.instance.testBlocks = new[] { block, BlockManager.instance.blockPrefabs[1] };
        HashSet<float> sides = new HashSet<float>();
        // i steps by 2, so each of the ten passes claims a 2000-unit stretch: a test block at
        // 1000i and a JetPackBlock 500 further on.
        for (int i = 0; i < 20; i += 2)
        {
            Transform spot = new GameObject("Spot").transform;
            spot.position = new Vector3(0, 0, 1000 * i);
            BlockManager.instance.GenerateBlock(spot);
            spot.position += new Vector3(0, 0, 500);
            BlockManager.instance.GenerateBlock(spot);
            Wait(0.05f);
            // Only items whose parent lies in the first 500 units of the stretch are kept, which
            // are the test block's, ordered by z.
            Transform[] items = Object.FindObjectsOfType<DestroyObstacle>().Select(o => o.transform.parent).Where(t => t.position.z >= 1000 * i && t.position.z < 1000 * i + 500).OrderBy(t => t.position.z).ToArray();
            // Slots sit 20 units apart from offset 20. The None slot at 60 makes no item, leaving
            // 20, 40, 80 and 100.
            Assert.Equal(new float[] { 20, 40, 80, 100 }, items.Select(t => t.position.z - 1000 * i));
            // Both trains must come from the same prefab, so a train keeps one colour.
            Assert.Equal(items[0].name, items[1].name);
            Assert.Equal("SlantTrain(Clone)", items[2].name);
            Assert.Contains(items[3].name, new[] { "SmallBarigade(Clone)", "LargeBarigade(Clone)" });
            // The first train's x records which side it landed on. Over ten blocks both -3 and 3
            // must appear, so some blocks are mirrored.
            sides.Add(items[0].position.x);
        }
        Assert.Equal(new[] { -3f, 3f }, sides.OrderBy(x => x));
        Transform blocks = GameObject.Find("All Blocks").transform;
        Assert.Equal(new[] { "TestBlock(Clone)", "JetPackBlock(Clone)", "TestBlock(Clone)" }, Enumerable.Range(0, 3).Select(i => blocks.GetChild(i).name));
    }

    [Fact]
    public void ObstaclesBehindTheCameraAreDeactivatedAndReused()
    {
        Load("Game Play");
        BlockManager.instance.testBlocks = new[] { TestBlock(ItemType.SlantTrain) };
        Tap();
        Wait(5.5f);
        GameObject slant = Find<DestroyObstacle>().transform.parent.gameObject;
        Assert.Equal(260, slant.transform.position.z);
        // Nine more seconds leave the train behind the camera, where it is switched off rather
        // than destroyed. Three seconds after that, the same object is active again at z 500, 240
        // further on.
        Wait(9);
        Assert.False(slant.activeSelf);
        Wait(3);
        Assert.True(slant.activeSelf);
        Assert.Equal(500, slant.transform.position.z);
        Assert.Equal(MyGame.GameState.Playing, MyGame.gameState);
    }

    [Fact]
    public void TheCameraFollowsLaneAndDistanceAndHoldsItsHeightThroughAJump()
    {
        Load("Game Play");
        Transform camera = Camera.main.transform;
        Tap();
        Swipe(-100, 0);
        Wait(2);
        // The camera trails the player by 10 units in z and follows lane 0's x of -3 to within a
        // tenth.
        Assert.Equal(Player.position.z - 10, camera.position.z, 3);
        Assert.InRange(camera.position.x, -3, -2.9f);
        Swipe(0, 100);
        Wait(0.3f);
        Assert.True(Player.position.y > 1);
        // While the player is above y 1 in a jump, the camera stays at height 5.
        Assert.Equal(5, camera.position.y, 3);
    }

    [Fact]
    public void TheMagnetPullsTheCoinsThatTheCollectorTouches()
    {
        Load("Game Play");
        Tap();
        Wait(12);
        Assert.False(PlayerPowerManager.instance.isMagnetEnabled);
        // The magnet is still off at 12 seconds and on by 14.5.
        Wait(2.5f);
        Assert.True(PlayerPowerManager.instance.isMagnetEnabled);
        Assert.Equal(4, GamePlayGUI.instance.coins);
        Assert.Equal("4", GamePlayGUI.instance.coinsText.text);
        Assert.Equal(4, SoundFxManager.instance.coinCollectSound.played.Count);
        // Three coins in the left lane before z 300 stay in place, so only coins the collector
        // touches are pulled. Each of the four collected coins played one sound.
        Assert.Equal(3, Object.FindObjectsOfType<CoinScript>().Count(c => c.transform.position.x == -3 && c.transform.position.z < 300));
    }

    [Fact]
    public void TheScoreBoosterDoublesTheScoreGainForTheSavedTime()
    {
        // Set before Load; the booster below lasts about this many seconds, on by 12.6 and off by
        // 14.6.
        PlayerPrefs.SetFloat("DoubleCoins", 2);
        Load("Game Play");
        BlockManager.instance.testBlocks = new[] { BlockManager.instance.blockPrefabs[2] };
        Tap();
        Wait(12.6f);
        Assert.True(PlayerPowerManager.instance.isScoreBoosterEnabled);
        int score = GamePlayGUI.instance.score;
        Wait(1);
        // Normal gain is about 20 per second, so 38 to 42 in one second is the doubled rate.
        Assert.InRange(GamePlayGUI.instance.score - score, 38, 42);
        Wait(1);
        Assert.False(PlayerPowerManager.instance.isScoreBoosterEnabled);
    }

    [Fact]
    public void TheJetpackFliesOverTheTrackAndLaysTheCoinTrail()
    {
        Load("Game Play");
        // Every later block is prefab 1, the JetPackBlock.
        BlockManager.instance.testBlocks = new[] { BlockManager.instance.blockPrefabs[1] };
        Tap();
        Wait(15);
        PlayerPowerManager power = PlayerPowerManager.instance;
        Assert.True(power.isJetpackEnabled);
        Assert.Equal(1, GamePlayGUI.instance.gems);
        Assert.Equal("1", GamePlayGUI.instance.gemsText.text);
        // Flying holds the player at height 8 and lifts the camera above 10.
        Assert.Equal(8, Player.position.y);
        Assert.True(Camera.main.transform.position.y > 10);
        Vector3[] trail = Object.FindObjectsOfType<CoinScript>().Select(c => c.transform.position).Where(p => p.y == 8).ToArray();
        // The trail is the 30 coins at the flight height. A span of 116 over 29 gaps puts them 4
        // units apart, starting near z 384, and 11 of them lie outside the middle lane.
        Assert.Equal(30, trail.Length);
        Assert.InRange(trail.Min(p => p.z), 383, 385);
        Assert.Equal(116, trail.Max(p => p.z) - trail.Min(p => p.z), 3);
        Assert.Equal(11, trail.Count(p => p.x != 0));

        Wait(6.5f);
        Assert.False(power.isJetpackEnabled);
        Assert.True(power.isJetPackJustTurnedOff);
        Assert.True(GamePlayGUI.instance.coins >= 5 + 9);
        // Either way round, the left lane holds a train of this block or the next.
        Swipe(-100, 0);
        Wait(1);
        // One second after the swipe, the just-turned-off flag has cleared.
        Assert.False(power.isJetPackJustTurnedOff);
        Wait(4);
        Assert.Equal(MyGame.GameState.GameOver, MyGame.gameState);
        // At game over the run's gems are stored under TotalDiamonds.
        Assert.Equal(GamePlayGUI.instance.gems, PlayerPrefs.GetInt("TotalDiamonds"));
    }

    [Fact]
    public void ACrashBanksTheRunAndShowsThePopup()
    {
        // A prior total of 10 shows that coins are added to it, not written over it.
        PlayerPrefs.SetInt("TotalCoins", 10);
        Load("Game Play");
        Tap();
        // Staying in lane 0 from the start ends in a crash within 16 seconds.
        Swipe(-100, 0);
        Wait(16);
        Assert.Equal(MyGame.GameState.GameOver, MyGame.gameState);
        GamePlayGUI gui = GamePlayGUI.instance;
        Assert.Equal(10 + gui.coins, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(gui.gems, PlayerPrefs.GetInt("TotalDiamonds"));
        GameOverPopupScript popup = GameOverPopupScript.instance;
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Score\n" + gui.score, popup.scoreText.text);
        Assert.Equal(new Vector3(-50, 0, 0), popup.transform.position);
        Assert.Single(SoundFxManager.instance.gameOverSound.played);
        float z = Player.position.z;
        // After game over the player no longer advances.
        Wait(1);
        Assert.Equal(z, Player.position.z);

        // Restart returns to the Start state with the player at z 0. A second crash then lets
        // MainMenu load the Main Menu scene.
        Click("Restart");
        Assert.Equal(MyGame.GameState.Start, MyGame.gameState);
        Assert.Equal(0, Player.position.z);
        Tap();
        Swipe(-100, 0);
        Wait(16);
        Click("MainMenu");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void PauseFreezesTheRunUntilResumedRestartedOrLeft()
    {
        Load("Game Play");
        Tap();
        Wait(1);
        PauseScreenScript pause = PauseScreenScript.instance;
        pause.GamePause();
        // Pausing asks for interstitial 2 once and logs one design event.
        Assert.Equal(1, Count("interstitial asked for: 2"));
        Assert.Equal(1, Count("design event: Game Pause"));
        Assert.False(pause.Hud.activeSelf);
        Assert.True(pause.PauseMenu.activeSelf);
        Assert.Equal("0. Collect 100 Coins In Single Run.", _ObjectiveManager.Instance.mission1Text.text);
        float z = Player.position.z;
        // The player stays put for the paused second.
        Wait(1);
        Assert.Equal(z, Player.position.z);

        pause.GameResume();
        Wait(1);
        // After resuming, one second covers more than 15 units.
        Assert.True(Player.position.z > z + 15);
        Assert.True(pause.Hud.activeSelf);
        pause.RestartGame();
        Wait(0.1f);
        // Restarting from the pause menu asks for interstitial 1 and puts the player back at z 0.
        Assert.Equal(1, Count("interstitial asked for: 1"));
        Assert.Equal(0, Player.position.z);
        PauseScreenScript.instance.BackToMainMenu();
        Wait(0.1f);
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void ScenePiecesMoveHideAndKeepAsTheirNamesSay()
    {
        Load("Main Menu");
        // 0.1 seconds after GameStart, the named service objects still exist, EditorGuide has been
        // removed and Crown is active.
        UserInterface_Manager.Instance.GameStart();
        Wait(0.1f);
        Assert.NotNull(GameObject.Find("GameAnalytics"));
        Assert.NotNull(GameObject.Find("ConsoliAds"));
        Assert.Null(GameObject.Find("EditorGuide"));
        Assert.True(GameObject.Find("Crown").activeSelf);

        Vector3 cloud = GameObject.Find("Cloud").transform.position;
        Vector3 bird = GameObject.Find("Bird").transform.position;
        Wait(1);
        // The cloud drifts 1 unit in z per second. The bird moves between 0.1 and 1 unit without
        // changing z.
        Assert.Equal(cloud.z + 1, GameObject.Find("Cloud").transform.position.z, 1);
        Vector3 moved = GameObject.Find("Bird").transform.position - bird;
        Assert.InRange(moved.magnitude, 0.1f, 1);
        Assert.Equal(bird.z, bird.z + moved.z);

        ActiveRandomLine.Instance.ActiveRandom();
        // ActiveRandom leaves exactly two train paths on.
        Assert.Equal(2, ActiveRandomLine.Instance.trainsPath.Count(p => p.activeSelf));
        GameObject boomStick = Find<SetActiveOnDisable>().BoomStick;
        boomStick.SetActive(false);
        // Switched off, BoomStick is back on within 0.05 seconds.
        Wait(0.05f);
        Assert.True(boomStick.activeSelf);
        Image bar = GameObject.Find("PowerBar").GetComponent<Image>();
        bar.fillAmount = 0.3f;
        bar.gameObject.SetActive(false);
        // Hiding the power bar at fill 0.3 brings its fill back to 1 within 1.1 seconds.
        Wait(1.1f);
        Assert.Equal(1, bar.fillAmount);

        Material material = Find<Checking>().currentMaterial;
        Texture dress = material.mainTexture;
        // A texture named 3 is set only across the Game Play load, and the saved texture is put
        // back after. With it, the loaded scene has no Crown.
        material.mainTexture = new Texture { name = "3" };
        Load("Game Play");
        material.mainTexture = dress;
        Assert.Null(GameObject.Find("Crown"));
    }

    [Fact]
    public void HammersSwingAndKnockWhatTheyHit()
    {
        Load("Game Play");
        GameObject block = Object.Instantiate(BlockManager.instance.blockPrefabs[2], new Vector3(0, 0, 1000), Quaternion.identity);
        Transform hammer = Find<HammerMovement>().transform;
        // The hammer swings about y: 90 degrees at 0.4 seconds, and back to 0 at 1.7.
        Wait(0.4f);
        Assert.Equal(90, hammer.localEulerAngles.y);
        Wait(1.3f);
        Assert.Equal(0, hammer.localEulerAngles.y);

        GameObject stack = new GameObject("Stack");
        GameObject crate = new GameObject("Crate");
        crate.transform.parent = stack.transform;
        crate.AddComponent<BoxCollider>();
        GameObject runner = new GameObject("Runner") { layer = 10 };
        runner.AddComponent<BoxCollider>();
        // The crate and the layer-10 runner are placed on the hammer. The crate's root Stack is
        // switched off, while the runner and the hammer's block stay on.
        crate.transform.position = runner.transform.position = hammer.position;
        Wait(0.1f);
        Assert.False(stack.activeSelf);
        Assert.True(runner.activeSelf);
        Assert.True(block.activeSelf);
    }

    [Fact]
    public void PickupsSpinPulseHideAndComeBack()
    {
        Load("Game Play");
        Object.Instantiate(BlockManager.instance.firstBlock, new Vector3(0, 0, 1000), Quaternion.identity);
        Object.Instantiate(BlockManager.instance.blockPrefabs[1], new Vector3(0, 0, 2000), Quaternion.identity);
        Object.Instantiate(BlockManager.instance.blockPrefabs[2], new Vector3(0, 0, 3000), Quaternion.identity);
        Wait(1);
        // After one second the spinning pickup has turned between 45 and 51 degrees about z.
        Assert.InRange(Find<RotationScript>().transform.localEulerAngles.z, 45, 51);
        Transform booster = Find<ScaleUpDown>().transform;
        // Forty-five frames of 1/30 second, 1.5 seconds in all, sample the pulsing scale, which
        // must reach both 0.2 and 1.
        float[] scales = Enumerable.Range(0, 45).Select(frame => { Engine.Frame(1 / 30f); return booster.localScale.x; }).ToArray();
        Assert.Equal(0.2f, scales.Min(), 2);
        Assert.Equal(1, scales.Max(), 2);

        GameObject gem = Find<ActionOnCollision>().gameObject;
        // The gem rests at scale 0.2. An untagged collider hides it, and five seconds after that
        // collider is switched off the gem returns.
        Assert.Equal(0.2f, gem.transform.localScale.x);
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<BoxCollider>();
        rock.transform.position = gem.transform.position;
        Wait(0.1f);
        Assert.False(gem.activeSelf);
        rock.SetActive(false);
        Wait(5);
        Assert.True(gem.activeSelf);

        // A CoinCollector touching the gem does not hide it but scales it up to between 0.5 and 5.
        GameObject collector = new GameObject("Collector") { tag = "CoinCollector" };
        collector.AddComponent<BoxCollider>();
        collector.transform.position = gem.transform.position;
        Wait(0.1f);
        Assert.True(gem.activeSelf);
        Assert.InRange(gem.transform.localScale.x, 0.5f, 5);
    }

    [Fact]
    public void ARightClickSavesANumberedScreenshot()
    {
        PlayerPrefs.SetInt("ScreenShot", 4);
        Load("Game Play");
        // Input reports a press only in the frame after PressMouse, so each right-button press is
        // followed by one Engine.Frame step.
        for (int i = 0; i < 2; i++)
        {
            Input.PressMouse(1, new Vector2(400, 300));
            Engine.Frame(1 / 30f);
        }
        // The stored counter 4 names the first file and the second press uses 5, so the counter
        // ends at 6.
        Assert.Equal(1, Count(@"CaptureScreenshot: C:\Users\player\Desktop\New folder\level ScreenShot4.png"));
        Assert.Equal(1, Count("level ScreenShot5.png"));
        Assert.Equal(6, PlayerPrefs.GetInt("ScreenShot"));
    }

    [Fact]
    public void SmoothRandomChangesSmoothlyWithTime()
    {
        Load("Game Play");
        Wait(10);
        Vector3 before = SmoothRandom.GetVector3(1);
        float value = SmoothRandom.Get(1);
        // Over one 1/30-second frame the smooth value changes, but by under 0.01. After 100
        // seconds it has moved further than that.
        Engine.Frame(1 / 30f);
        Vector3 next = SmoothRandom.GetVector3(1);
        Assert.NotEqual(before, next);
        Assert.True((next - before).magnitude < 0.01f);
        Wait(100);
        Assert.True((SmoothRandom.GetVector3(1) - before).magnitude > 0.01f);
        Assert.NotEqual(value, SmoothRandom.Get(1));
    }
}
