using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and loads a scene built by Play's builders, then plays
/// it as a user would: taps, swipes, keys and button calls, in game time.
/// </summary>
public abstract class GameTest : System.IDisposable
{
    /// <summary>The engine logs a script's exception and goes on, as Unity does: no test may leave one behind.</summary>
    public void Dispose()
    {
        Assert.DoesNotContain(Engine.log, line => line != null && line.Contains("Exception"));
    }

    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
    }

    protected static void Load(string scene)
    {
        Engine.Start(scene);
        Engine.Run(0.1f);
    }

    protected static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    /// <summary>A press in the middle of the screen and, a frame later, the release moved by (dx, dy).</summary>
    protected static void Swipe(float dx, float dy)
    {
        Input.PressMouse(0, new Vector2(400, 300));
        Engine.Frame(1 / 30f);
        Input.ReleaseMouse(0, new Vector2(400 + dx, 300 + dy));
        Engine.Frame(1 / 30f);
    }

    protected static void Tap()
    {
        Swipe(0, 0);
    }

    protected static void Click(string name)
    {
        Engine.Click(GameObject.Find(name));
        Wait(0.3f);
    }

    /// <summary>A block prefab with these items in the left lane and none in the others.</summary>
    protected static GameObject TestBlock(params ItemType[] left)
    {
        BlockScript block = Engine.Asset(new GameObject("TestBlock")).AddComponent<BlockScript>();
        block.leftLaneItem = left;
        block.centerLaneItem = block.rightLaneItem = new ItemType[0];
        return block.gameObject;
    }

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    protected static int Count(string logged)
    {
        return Engine.log.Count(line => line != null && line.Contains(logged));
    }

    protected static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    protected static int Today
    {
        get { return DateTime.Now.Date.DayOfYear; }
    }
}
