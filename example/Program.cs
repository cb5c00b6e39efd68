// The host example: it does the engine's part of running the game, and no more. It says which root
// object and root components each scene starts with, loads the first scene with the running mode
// and API server setting from its command line, steps frames in real time, and reads commands from
// its standard input (see Help).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs on two threads. ReadCommands feeds stdin lines into commands, and only Main's loop steps
/// the engine and runs commands, so game objects are touched on the main thread only.
/// </summary>
static class Program
{
    /// <summary>
    /// Printed at start and also returned by Run for any unknown command word.
    /// </summary>
    const string Help = @"commands:
  click PATH        click the button at PATH (or what its pointer trigger does)
  key NAME          press and release a key (Escape, LeftArrow, ..., or a key number)
  type PATH = TEXT  type TEXT into the input field at PATH
  wait SECONDS      let the game run
  screen            print each shown text, input field and named picture with its path
  quit";

    /// <summary>
    /// Set from --mode before the first scene loads; LoadScene hands it to the LoadingView of each
    /// Loading scene.
    /// </summary>
    static GameCore.RunningMode mode = GameCore.RunningMode.Offline;
    /// <summary>
    /// Shared by the reader thread, which adds, and the main loop, which takes; a null entry marks
    /// the end of input.
    /// </summary>
    static readonly BlockingCollection<string> commands = new BlockingCollection<string>();

    static int Main(string[] args)
    {
        // Arguments are read as flag-value pairs; a last flag with no value is skipped, and any
        // other flag prints the usage text.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // Enum.Parse is case-sensitive here and throws on a name that is not a RunningMode
            // member.
            if (args[i] == "--mode") mode = (GameCore.RunningMode)Enum.Parse(typeof(GameCore.RunningMode), args[i + 1]);
            else if (args[i] == "--api-server") Environment.SetEnvironmentVariable("API_SERVER", args[i + 1]);
            else
            {
                Console.WriteLine("usage: --mode Offline|LocalSandboxServer|... --api-server URL");
                // Exit code 2 for bad arguments; a normal end returns 0.
                return 2;
            }
        }
        // The game asks the API server for avatars even offline: never its fixed addresses.
        if (Environment.GetEnvironmentVariable("API_SERVER") == null) Environment.SetEnvironmentVariable("API_SERVER", "http://127.0.0.1:50020/v1");
        // Where the device keeps the game's saved preferences between starts.
        string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "poker-client-example");
        Directory.CreateDirectory(prefs);
        PlayerPrefs.Load(Path.Combine(prefs, "PlayerPrefs.json"));
        Application.platform = RuntimePlatform.Android;
        // Must be set before the first LoadScene, which builds the Loading scene through it.
        SceneManager.sceneLoader = LoadScene;
        SceneManager.LoadScene("Loading");
        // Background, so a Console.ReadLine still blocked after quit does not keep the process
        // alive.
        new Thread(ReadCommands) { IsBackground = true }.Start();
        Console.WriteLine(Help);

        const float frame = 1f / 30;
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        // A key pressed by a command stays down for exactly one Engine.Step: it is pressed during
        // Run, the next iteration steps with it down, then releases it.
        KeyCode? released = null;
        while (!Application.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            // Each step gets the real time since the previous one, not the nominal frame, so a
            // slow iteration passes more game time; the first step gets the time since the clock
            // started.
            Engine.Step((float)(now - last));
            last = now;
            if (released != null)
            {
                Input.Release(released.Value);
                released = null;
            }
            string line;
            // At most one command per iteration, and none before waitUntil: after "wait 2" at now
            // 5, later lines queue and run one per frame from the first iteration at 7 seconds or
            // more.
            if (now >= waitUntil && commands.TryTake(out line))
            {
                // End of input ends the loop the same way as quit.
                if (line == null) break;
                string result = Run(line, ref waitUntil, ref released, now);
                if (result == null) break;
                if (result.Length > 0) Console.WriteLine(result);
            }
            // The sleep comes on top of the step's own time, so iterations run somewhat slower
            // than 30 a second.
            Thread.Sleep(TimeSpan.FromSeconds(frame));
        }
        return 0;
    }

    static void LoadScene(string scene)
    {
        GameObject canvas = new GameObject("Canvas");
        switch (scene)
        {
            case "Loading":
                canvas.AddComponent<LoadingView>().mode = mode;
                break;
            case "MainMenu":
                canvas.AddComponent<MainMenuView>();
                break;
            case "Lobby":
                canvas.AddComponent<LobbyView>();
                break;
            case "Room":
                // The scene file keeps these hidden until the table opens them.
                foreach (string hidden in new[] { "Table/SendChips Dialog", "Table/Store Dialog", "Table/Menu" }) canvas.transform.Find(hidden).gameObject.SetActive(false);
                // Both AudioSources are added before RoomSoundController and RoomView, so they are
                // already on the canvas when those components are added.
                canvas.AddComponent<AudioSource>();
                canvas.AddComponent<AudioSource>();
                canvas.AddComponent<RoomSoundController>();
                canvas.AddComponent<RoomView>();
                // The scene holds the table's nine seats from the start, so they are ready before
                // the table is synced.
                for (int i = 1; i <= 9; i++) canvas.transform.Find("Table/Seats_9/Seat" + i).GetComponent<SeatView>();
                break;
        }
        // Printed for every load, including a name the switch does not know, which gets only a
        // bare Canvas.
        Console.WriteLine("scene " + scene);
    }

    static void ReadCommands()
    {
        string line;
        while ((line = Console.ReadLine()) != null) commands.Add(line.Trim());
        commands.Add(null);
    }

    // Returns what to print, or null to quit.
    static string Run(string line, ref double waitUntil, ref KeyCode? released, double now)
    {
        // At most two parts, the command word and the rest as one argument: "type Canvas/Name =
        // Bob" gives "type" and "Canvas/Name = Bob".
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // An empty line prints nothing.
        if (words.Length == 0) return string.Empty;
        string arg = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "quit":
                return null;
            case "wait":
                // Invariant culture, so 0.5 parses the same on every machine; text that is not a
                // number throws FormatException out of Run and Main.
                waitUntil = now + double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture);
                return string.Empty;
            case "screen":
                System.Text.StringBuilder screen = new System.Text.StringBuilder();
                foreach (GameObject root in Engine.rootObjects) Print(root, root.name, screen);
                return screen.ToString().TrimEnd();
            case "key":
                KeyCode key;
                // TryParse also accepts a plain number, which gives the key-number form from Help;
                // names are case-sensitive.
                if (!Enum.TryParse(arg, out key)) return "no such key: " + arg;
                Input.Press(key);
                released = key;
                return string.Empty;
            case "click":
                GameObject target = Lookup(arg);
                if (target == null) return "no such object: " + arg;
                if (!target.activeInHierarchy) return "not shown: " + arg;
                Button[] buttons = target.GetComponents<Button>();
                EventTrigger[] triggers = target.GetComponents<EventTrigger>();
                // Only the first Button and first EventTrigger count. A non-interactable button
                // falls through to the trigger, and with no trigger the command reports nothing to
                // click.
                if (buttons.Length > 0 && buttons[0].interactable) buttons[0].onClick.Invoke();
                else if (triggers.Length > 0) triggers[0].Send(EventTriggerType.PointerClick);
                else return "nothing to click at " + arg;
                return string.Empty;
            case "type":
                // The line comes trimmed, so "PATH =" types an empty text.
                if (arg.EndsWith(" =", StringComparison.Ordinal)) arg += " ";
                // Splits at the first " = ", so "A = b = c" types "b = c" into A; with no " = ",
                // the whole argument is the path and the field is emptied.
                int split = arg.IndexOf(" = ", StringComparison.Ordinal);
                string path = split < 0 ? arg : arg.Substring(0, split);
                GameObject field = Lookup(path);
                // A missing object and an object without an InputField give the same message.
                InputField[] inputs = field == null ? new InputField[0] : field.GetComponents<InputField>();
                if (inputs.Length == 0) return "no input field at " + path;
                inputs[0].text = split < 0 ? string.Empty : arg.Substring(split + 3);
                return string.Empty;
            default:
                return Help;
        }
    }

    // Finds the object at a path of names, "Canvas/A/B", without making anything.
    static GameObject Lookup(string path)
    {
        // The first name must match a root, and each later name picks the first child with that
        // name, so a second sibling of the same name is never reached. Inactive objects are found
        // too; click checks activeInHierarchy itself.
        string[] names = path.Split('/');
        foreach (GameObject root in Engine.rootObjects)
        {
            if (root.name != names[0]) continue;
            Transform t = root.transform;
            for (int i = 1; i < names.Length && t != null; i++)
            {
                Transform next = null;
                for (int c = 0; c < t.childCount && next == null; c++)
                {
                    if (t.GetChild(c).gameObject.name == names[i]) next = t.GetChild(c);
                }
                t = next;
            }
            // If the path fails under one root with the first name, later roots with that same
            // name are still tried.
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static void Print(GameObject go, string path, System.Text.StringBuilder screen)
    {
        // An inactive object hides its whole subtree, so nothing under it is printed.
        if (!go.activeInHierarchy) return;
        foreach (Text text in go.GetComponents<Text>())
        {
            if (text.text.Length > 0) screen.AppendLine(path + ": " + text.text);
        }
        // Input fields print even when empty, as [], so an empty field still shows the path to use
        // with type.
        foreach (InputField input in go.GetComponents<InputField>()) screen.AppendLine(path + ": [" + input.text + "]");
        foreach (Image image in go.GetComponents<Image>())
        {
            // Images with no sprite, or with an unnamed sprite, are left out.
            if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name)) screen.AppendLine(path + ": <" + image.sprite.name + ">");
        }
        for (int c = 0; c < go.transform.childCount; c++)
        {
            GameObject child = go.transform.GetChild(c).gameObject;
            Print(child, path + "/" + child.name, screen);
        }
    }
}
