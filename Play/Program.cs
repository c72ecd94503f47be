// The start. Unity would load the first scene and run its loop; this program does that part and no
// more: it registers the two scenes, loads "Main Menu", keeps PlayerPrefs in a file in the working
// folder, and turns typed lines into what a player does, printing the screen after each.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static readonly Vector2 middle = new Vector2(400, 300);

    static void Main()
    {
        PlayerPrefs.UseFile("PlayerPrefs.json");
        Scenes.Register();
        Engine.Start("Main Menu");
        Engine.Run(0.1f);
        PrintScreen();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (Do(words))
                PrintScreen();
            else
                Console.WriteLine("Unknown: " + line.Trim());
        }
        PlayerPrefs.Save();
    }

    static bool Do(string[] words)
    {
        string rest = string.Join(" ", words, 1, words.Length - 1);
        switch (words[0])
        {
            case "tap":
                Press(0, middle);
                return true;
            case "rightclick":
                Press(1, middle);
                return true;
            case "swipe":
                int i = Array.IndexOf(new[] { "left", "right", "up", "down" }, rest);
                if (i < 0)
                    return false;
                Press(0, middle + new Vector2(new[] { -100, 100, 0, 0 }[i], new[] { 0, 0, 100, -100 }[i]));
                return true;
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key))
                    return false;
                Input.PressKey(key);
                Engine.Run(2 / 30f);
                return true;
            case "click":
                GameObject clicked = GameObject.Find(rest);
                if (clicked == null)
                    return false;
                Engine.Click(clicked);
                // MyButtonScript calls its method 0.2 s after the click.
                Engine.Run(0.3f);
                return true;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    return false;
                Engine.Run(seconds);
                return true;
        }
        return CallButton(words[0], words[1..]);
    }

    /// <summary>As a UI button's onClick: the public method of this name, taking these arguments, on the first
    /// active component that has it, if a button of the active scene calls it.</summary>
    static bool CallButton(string name, string[] arguments)
    {
        if (Array.IndexOf(Scenes.buttons[SceneManager.GetActiveScene().name], name) < 0)
            return false;
        foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (method == null || method.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly || method.GetParameters().Length != arguments.Length)
                continue;
            try
            {
                object[] values = new object[arguments.Length];
                for (int i = 0; i < values.Length; i++)
                    values[i] = Convert.ChangeType(arguments[i], method.GetParameters()[i].ParameterType, CultureInfo.InvariantCulture);
                method.Invoke(b, values);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            catch (Exception)
            {
                // An argument that does not fit the method's parameter.
                return false;
            }
            Engine.Run(2 / 30f);
            return true;
        }
        return false;
    }

    /// <summary>A press in the middle of the screen and, a frame later, the release here.</summary>
    static void Press(int button, Vector2 release)
    {
        Input.PressMouse(button, middle);
        Engine.Frame(1 / 30f);
        Input.ReleaseMouse(button, release);
        Engine.Run(2 / 30f);
    }

    static void PrintScreen()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + " ==");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.transform.parent.name + "/" + text.name + ": " + text.text);
        foreach (Toggle toggle in UnityEngine.Object.FindObjectsOfType<Toggle>())
            Console.WriteLine(toggle.transform.parent.name + "/" + toggle.name + ": " + (toggle.isOn ? "on" : "off"));
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
            Console.WriteLine(image.transform.parent.name + "/" + image.name + ": " + (image.sprite ? image.sprite.name : "no sprite") + ", fill " + image.fillAmount);
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            Console.WriteLine(text.name + ": " + text.text?.Replace("\n", " "));
        if (PlayerScript.instance)
            Console.WriteLine("Player: lane " + PlayerScript.instance.currentLane + ", position " + PlayerScript.instance.transform.position + ", state " + MyGame.gameState);
    }
}
