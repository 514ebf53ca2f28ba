// The host program: plays the engine's part. It builds the scenes (Scenes.cs), runs the frames and
// takes typed commands, one a line: wait S, click Type.Method [n], trigger Object Other, kill, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Set once Application.Quit is called.</summary>
    public static bool Ended { get; private set; }

    public static void Main(string[] args)
    {
        Start(args.Contains("--delete-prefs"));
        string line;
        while (!Ended && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }

    /// <summary>Builds the objects kept across scenes, then scene 0.</summary>
    public static void Start(bool deletePrefs = false)
    {
        Ended = false;
        Application.quitting -= End;
        Application.quitting += End;
        Engine.Reset();
        Engine.SceneBuilder = n => Scenes.Build(n, deletePrefs);
        Engine.Build(Scenes.Kept);
        SceneManager.LoadScene(0);
        Engine.LoadPendingScene();
    }

    static void End() => Ended = true;

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // 50 frames a second
                for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 50); i > 0 && !Ended; i--)
                    Engine.Frame(0.02f);
                break;
            case "click":
                var type = typeof(UIManager).Assembly.GetType(words[1].Split('.')[0]);
                var component = Engine.All().Select(g => g.GetComponent(type)).First(c => c != null);
                type.GetMethod(words[1].Split('.')[1]).Invoke(component, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
                break;
            case "trigger":
                Engine.Trigger(Find(words[1]), Find(words[2]));
                break;
            case "kill":
                // the scripts that count kills are not part of the project
                Constants.totalEnemies++;
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
                foreach (var g in Engine.All().Where(g => g.activeInHierarchy))
                {
                    var text = g.GetComponent<Text>();
                    var button = g.GetComponent<Button>();
                    Console.WriteLine(Path(g) + (text != null ? " \"" + text.text + "\"" : "") + (button != null && !button.enabled ? " (off)" : ""));
                }
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>The object with that path (names joined by '/') or that name, active or not.</summary>
    public static GameObject Find(string pathOrName) => Engine.All().First(g => Path(g) == pathOrName || g.name == pathOrName);

    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
}
