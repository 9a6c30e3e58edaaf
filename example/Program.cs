// The start: does the engine's part for the game in src/. It holds the build list, fills each scene
// with the game's scripts wired as the scene would, loads scene 0, and turns the commands read from
// standard input into frames, key presses, button clicks and trigger touches.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Order is the scene index: LoadLevel(int) asks for an index, LoadLevel(string) finds the name
    /// here, and Show prints the name at loadedLevel.
    /// </summary>
    static readonly string[] Scenes =
    {
        "Loading", "LevelManager", "BAG_BP1_scene", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9"
    };

    // The panels that the code opens start hidden; the rest start shown.
    static readonly string[] Hidden =
    {
        "Loadernextlevl", "viewpanel", "controls", "wonpanel", "pausepanel", "loosepanel", "eneniesobjects", "playerobjectives"
    };

    /// <summary>
    /// Collider of the level's Player, passed by "touch"; only FillLevel sets it, so before the
    /// first level it is null.
    /// </summary>
    static Collider player;

    public static void Main()
    {
        Start();
        string line;
        // Each line runs inside the condition; reading stops at end of input or once a command
        // leaves the game quit.
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    public static void Start()
    {
        // Boot clears an earlier run, keeps Fill as the scene builder and builds scene 0 before
        // any frame runs.
        SceneManager.Boot(Scenes, Fill);
    }

    // Runs one command; false once the game has quit.
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A bad number, unknown key name, missing object or exception thrown by a script during a
        // frame becomes one error line, and reading goes on.
        try
        {
            if (words.Length > 0)
                Run(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return !Application.quit;
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds times ten, rounded to even, is the count of 0.1-second frames: "wait
                // 5.5" runs 55, "wait 0.25" runs 2, "wait 0.04" none.
                for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 10); i > 0 && !Application.quit; i--)
                    SceneManager.Frame(0.1f);
                return;
            case "show":
                Show();
                return;
            case "key":
                // Frame clears the released set after Update, so the key is seen only in the one
                // frame below.
                Input.released.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // The first script, by object creation then component order, on an active object
                // with a public method of that name; SendMessage then calls that method on every
                // script of the object, with an optional third word as an int argument.
                MonoBehaviour button = Object.FindObjectsOfType<MonoBehaviour>()
                    .FirstOrDefault(s => s.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public) != null)
                    ?? throw new ArgumentException("no active script has " + words[1]);
                button.gameObject.SendMessage(words[1], words.Length > 2 ? int.Parse(words[2]) : null);
                break;
            case "touch":
                GameObject touched = GameObject.Find(words[1]) ?? throw new ArgumentException("no active " + words[1]);
                touched.SendMessage("OnTriggerEnter", player);
                break;
            case "kill":
                // At most the first n active Flesh objects, in creation order; asking for more
                // than exist destroys all of them.
                foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Flesh").Take(int.Parse(words[1])))
                    Object.Destroy(enemy);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        // One frame lets scripts react to the key, click, touch or kill; a scene requested during
        // it loads at its end.
        SceneManager.Frame(0.1f);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + Scenes[Application.loadedLevel]);
        Console.WriteLine("timeScale " + Time.timeScale);
        Console.WriteLine("active: " + string.Join(" ", Object.FindObjectsOfType<GameObject>().Select(g => g.name)));
        foreach (Text text in Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        foreach (LevelLoader loader in Object.FindObjectsOfType<LevelLoader>())
            Console.WriteLine("loading bar: " + loader.LoadingBar.fillAmount);
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    static void Fill(int scene)
    {
        if (scene == 0)
        {
            Image bar = new GameObject("LoadingBar").AddComponent<Image>();
            // Set after AddComponent has already run Awake, so only Start and later calls see the
            // bar.
            new GameObject("LevelLoader").AddComponent<LevelLoader>().LoadingBar = bar;
            GameObject ads = new GameObject("Ads");
            ads.AddComponent<ShowAds>();
            ads.AddComponent<InterstitialAdShow>();
            ads.AddComponent<BannerAd>();
            GameObject logo = new GameObject("Logo");
            logo.AddComponent<Image>();
            logo.AddComponent<BlinkingImage>();
        }
        else if (scene == 1)
        {
            new GameObject("LevelManager").AddComponent<LevelManager>();
            new GameObject("MainMenu").AddComponent<MainMenu>();
        }
        else
        {
            FillLevel();
        }
    }

    static void FillLevel()
    {
        GameHandler handler = new GameObject("GameHandler").AddComponent<GameHandler>();
        handler.alltargets = Enumerable.Range(0, 5).Select(i => new GameObject("target" + i)).ToArray();
        foreach (GameObject target in handler.alltargets)
            target.AddComponent<OnCubeTrigger>();
        handler.All_Eniemes = Enumerable.Range(0, 72).Select(i => new GameObject("enemy" + i) { tag = "Flesh" }).ToArray();

        // Awake runs inside AddComponent, before the fields below are set.
        gamecontroller game = new GameObject("gamecontroller").AddComponent<gamecontroller>();
        game.totaltime = 60;
        game.missions = 1;
        game.enemiestotal = 72;
        game.gameplayer = new GameObject("Player") { tag = "Player" };
        player = game.gameplayer.AddComponent<Collider>();
        game.gameplayer.AddComponent<RdarSystem>();
        game.weapon = new GameObject("Weapon");
        game.weapon.AddComponent<WeaponBehavior>();
        // Public GameObject fields still null get an empty object named after the field, so
        // gameplayer and weapon are left alone; names in Hidden start inactive.
        foreach (FieldInfo field in typeof(gamecontroller).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(game) == null))
        {
            GameObject panel = new GameObject(field.Name);
            panel.SetActive(!Hidden.Contains(field.Name));
            field.SetValue(game, panel);
        }
        foreach (FieldInfo field in typeof(gamecontroller).GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(game, new GameObject(field.Name).AddComponent<Text>());
    }
}
