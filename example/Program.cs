/*
 * Drives the registered scenes from the console. Main picks the pet from an argument, loads
 * StartScreen and steps 60 frames, then reads one command per line until quit, the end of input,
 * or Host asking to quit. Each command runs through Run, which catches any exception and prints
 * the saved-state entries from State that changed, compared against a single dictionary kept
 * across calls. Command takes the words produced by Words and finds objects by active path. It
 * sends clicks, taps, drags, a key, waits, typed text or show requests, then steps one frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The host program: plays the engine's part for the start and loading screens, the home scene,
/// the mini-games hub and the jump game, and takes a player's input as typed commands, one a line,
/// printing what each one changed. An argument names the app's pet (Puppy by default).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Enum.Parse without ignoreCase matches PlayerType names case-sensitively and throws on an
        // unknown name, before any scene loads.
        if (args.Length > 0)
        {
            HomeScene.PetType = (PlayerAniController.PlayerType)Enum.Parse(typeof(PlayerAniController.PlayerType), args[0]);
        }
        Host.ProductName = "My " + HomeScene.PetType + " Pet";
        RegisterScenes();
        SceneManager.LoadScene("StartScreen");
        // before holds the last printed state, and Run updates it in place.
        Dictionary<string, string> before = new Dictionary<string, string>();
        // Sixty frames run before any input is read, and each frame prints its own changes.
        for (int frame = 0; frame < 60; frame++)
        {
            Run(() => Host.Step(), before);
        }
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            List<string> words = Words(line);
            // Blank lines are skipped, with no echo and no state print.
            if (words.Count == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            // quit exits before Run, so no state is printed for it; PlayerPrefs are still saved
            // after the loop.
            if (words[0] == "quit")
            {
                break;
            }
            Run(() =>
            {
                string scene = SceneManager.GetActiveScene().name;
                Command(words);
                // A scene loaded at the end of a frame starts before the next input, as in the engine.
                if (SceneManager.GetActiveScene().name != scene)
                {
                    Host.Step();
                }
            }, before);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The scenes this host can load.
    /// </summary>
    public static void RegisterScenes()
    {
        Host.Scenes["StartScreen"] = StartScenes.Start;
        Host.Scenes[LoadingSceneManager.LoadingScreenSceneName] = StartScenes.Loading;
        Host.Scenes["GameScene"] = HomeScene.Build;
        Host.Scenes["Games"] = GamesHub.Build;
        Host.Scenes[JumpGame.SceneName] = JumpGame.Build;
    }

    /// <summary>
    /// An exception is printed as an error and the state diff still runs, so a failed command still
    /// reports any change it made before throwing.
    /// </summary>
    static void Run(Action action, Dictionary<string, string> before)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        Dictionary<string, string> after = State();
        foreach (KeyValuePair<string, string> value in after)
        {
            string old;
            // A key is printed when it is new or its value changed. Coins going from 100 to 90
            // prints "coins: 100 -> 90", and a first value prints with no arrow. Keys that have
            // disappeared are not printed.
            if (!before.TryGetValue(value.Key, out old) || old != value.Value)
            {
                Console.WriteLine("  " + value.Key + ": " + (old == null ? string.Empty : old + " -> ") + value.Value);
            }
        }
        // The dictionary is refilled rather than replaced because Main passes the same one on
        // every call.
        before.Clear();
        foreach (KeyValuePair<string, string> value in after)
        {
            before[value.Key] = value.Value;
        }
    }

    static void Command(List<string> words)
    {
        // A missing word throws when it is indexed, and Run prints that as an error.
        switch (words[0])
        {
            case "click":
                Click(Find(words[1]), words[2], words.Count > 3 ? words[3] : null);
                break;
            case "tap":
                GameObject tapped = Find(words[1]);
                // Each EventTrigger on the object gets a click; objects with no trigger get
                // OnMouseDown instead.
                EventTrigger[] triggers = tapped.GetComponents<EventTrigger>();
                foreach (EventTrigger trigger in triggers)
                {
                    trigger.OnPointerClick(new BaseEventData());
                }
                if (triggers.Length == 0)
                {
                    tapped.SendMessage("OnMouseDown");
                }
                break;
            case "drag":
                GameObject dragged = Find(words[1]);
                // The pointer is set once, to the target's screen point through Camera.main. Every
                // trigger then gets begin, drag and end at that same point.
                Host.Pointer = Camera.main.WorldToScreenPoint(Find(words[2]).transform.position);
                foreach (EventTrigger trigger in dragged.GetComponents<EventTrigger>())
                {
                    trigger.OnBeginDrag(new BaseEventData());
                    trigger.OnDrag(new BaseEventData());
                    trigger.OnEndDrag(new BaseEventData());
                }
                break;
            case "key":
                // Escape is the only key; any words after key are ignored.
                Host.PressKey(KeyCode.Escape);
                break;
            case "wait":
                // Seconds are parsed with the invariant culture, so "wait 1.5" works under any
                // locale. This case returns early and skips the frame step at the end.
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "type":
                // The words after the path are joined with single spaces.
                Find(words[1]).GetComponent<UILabel>().text = string.Join(" ", words.Skip(2));
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        Host.Step();
    }

    /// <summary>
    /// Sends the message as a button would; an argument that is an object path passes that
    /// object's component of the parameter's type, as a button's wired argument does.
    /// </summary>
    static void Click(GameObject go, string method, string arg)
    {
        if (arg == null)
        {
            go.SendMessage(method);
            return;
        }
        // The first public or non-public instance method of that name taking exactly one
        // parameter, found among the object's behaviours, decides the argument's type. If none
        // exists, the argument stays a string.
        Type type = go.GetComponents<MonoBehaviour>()
            .Select(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(m => m != null && m.GetParameters().Length == 1)
            .Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(string);
        object value = arg;
        if (type == typeof(GameObject))
        {
            value = Find(arg);
        }
        else if (typeof(Component).IsAssignableFrom(type))
        {
            value = Find(arg).GetComponent(type);
        }
        else if (type != typeof(string))
        {
            // Other types are converted from text, for example "3" becomes an int for an int
            // parameter.
            value = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }
        go.SendMessage(method, value);
    }

    static void Show(GameObject go)
    {
        UILabel label = go.GetComponent<UILabel>();
        UISprite sprite = go.GetComponent<UISprite>();
        RepeatStateMachine pet = go.GetComponent<RepeatStateMachine>();
        // Label text wins over a sprite's fill, such as "fill 0.50", and the fill wins over the
        // pet's state. Otherwise the object is reported as active, since Find only returns active
        // objects.
        Console.WriteLine("  " + go.name + ": " + (label != null ? "\"" + label.text + "\"" : sprite != null ? "fill " + sprite.fillAmount.ToString("0.00") : pet != null ? pet.currentState.ToString() : "active"));
    }

    static GameObject Find(string path)
    {
        // GameObject.Find only sees active objects. A path with spaces, such as "UI Root(Player
        // State)/HUD", must be quoted on the command line.
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            throw new ArgumentException("no active object " + path);
        }
        return go;
    }

    /// <summary>
    /// The saved game state that the commands change.
    /// </summary>
    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        state["scene"] = SceneManager.GetActiveScene().name;
        if (PlayerStateManager.instance)
        {
            // room appears only while a PlayerStateManager exists.
            state["room"] = PlayerStateManager.instance.GetCurrentRoom().ToString();
        }
        state["coins"] = PlayerPrefsKey.GetGameCoins().ToString();
        state["level"] = PlayerPrefsKey.GetGameCurrentLevelData().ToString();
        // Stats print with at most one decimal: 50 shows as "50" and 72.5 as "72.5".
        state["hunger"] = PlayerPrefsKey.GetStateHungerData().ToString("0.#");
        state["happy"] = PlayerPrefsKey.GetStateHappyData().ToString("0.#");
        state["intelligence"] = PlayerPrefsKey.GetStateIntelligenceData().ToString("0.#");
        state["sleep"] = PlayerPrefsKey.GetStateSleepData().ToString("0.#");
        state["asleep"] = PlayerPrefsKey.GetStatePLayerIsSleepData().ToString();
        state["pet"] = PlayerPrefsKey.GetPlayerType().ToString();
        state["name"] = PlayerPrefsKey.GetGamePetNameData();
        state["food"] = string.Join(" ", PlayerPrefsKey.GetCurrentFood());
        return state;
    }

    /// <summary>
    /// Splits a command line at spaces, keeping "quoted paths" whole.
    /// </summary>
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        // Splitting at quotes puts the quoted text at odd indexes. For example, `click "A B/C" Go`
        // gives click, A B/C and Go. An unclosed quote keeps the rest of the line as one word.
        string[] pieces = line.Trim().Split('"');
        for (int i = 0; i < pieces.Length; i++)
        {
            if (i % 2 == 1)
            {
                words.Add(pieces[i]);
            }
            else
            {
                words.AddRange(pieces[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }
        return words;
    }
}
