// The start: does the engine's part. It sets up the scenes from the game's own classes, loads
// "Splash", then reads one command a line from standard input (README.md lists them).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Order matters: index i becomes theme i's themeNo and the child order under each Backgrounds
    /// holder, so index 0 is Desert and 5 is Water. tests/GameTests.cs keeps a copy in the same
    /// order.
    /// </summary>
    static readonly string[] Themes = { "Desert", "Grass", "Snow", "Lava", "City", "Water" };
    /// <summary>
    /// Each name gets one Sound with an AudioClip, and Audiomanager.play and stop look sounds up by
    /// these names; only Theme and GamePlaySound loop.
    /// </summary>
    static readonly string[] Sounds = { "Theme", "Click", "Purchase", "NotEnough", "GamePlaySound", "Coin", "BoxSound", "OilboxSound", "GameOver", "Cmplt", "Fireworks" };
    /// <summary>
    /// Set by the quit command or by Application.quitting; it ends the read loop in Main and cuts a
    /// running wait short.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        Register();
        Application.quitting += () => quit = true;
        SceneManager.LoadScene("Splash");
        // With Splash pending and no objects yet, this first frame only switches scene and builds
        // Splash. Its scripts get Awake, Start and Update from the next frame, that is, from the
        // first wait.
        Engine.Frame();
        string line;
        // Ends at end of input or once quit is set. Commands run between frames, so game time
        // passes only through wait.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Register()
    {
        // Makes the invariant culture the default, so float.Parse reads "0.04" in wait, and Show
        // prints numbers with a point, independent of the machine's culture.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Engine calls these set-up methods by scene name after it has destroyed the previous
        // scene's objects.
        Engine.Register("Splash", Splash);
        Engine.Register("HomePage", HomePage);
        Engine.Register("GamePlay", GamePlay);
    }

    /// <summary>Runs one command of the player's, as the engine would hand it on.</summary>
    public static void Run(string line)
    {
        // A blank or all-space line splits into no words, so FirstOrDefault gives null and the
        // line is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Seconds times 50 frames, matching the 0.02 s frame of Time.deltaTime at
                // timeScale 1: "wait 0.04" runs 2 frames and "wait 2.1" runs 105. At timeScale 0
                // the frames still run but advance no game time.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 50); i > 0 && !quit; i--)
                {
                    Engine.Frame();
                }
                break;
            case "click":
                // click TYPE METHOD [ARG], for example "click ThemeUnlocker releasedTheme 1",
                // calls the method on the first active component of that type.
                Click(Find(words[1]), words[2], words.ElementAtOrDefault(3));
                break;
            case "key":
                // The key lasts one frame, because Frame resets it to None, so a wait must follow
                // for a script's Update to see it.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "trigger":
            case "collide":
            case "leave":
                // trigger, collide or leave TYPE [TAG]; the command word itself is passed on as
                // the kind of contact.
                Contact(Find(words[1]), words[0], words.ElementAtOrDefault(2));
                break;
            case "show":
                Show();
                break;
            case "prefs":
                // Prints the save file as written, in key=value lines, or nothing before the first
                // save.
                Console.Write(File.Exists(Engine.PrefsFile) ? File.ReadAllText(Engine.PrefsFile) : "");
                break;
            case "quit":
                quit = true;
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Looks the name up by full name among the types of the assembly holding UiManager, then asks
    /// Engine for the first component of that type on an active object. If the name is unknown or
    /// no instance is active, it prints "no active" and returns null, which Click and Contact then
    /// ignore.
    /// </summary>
    static Component Find(string type)
    {
        Type t = typeof(UiManager).Assembly.GetType(type);
        Component c = t == null ? null : Engine.Find(t);
        if (c == null)
        {
            Console.WriteLine("no active " + type);
        }
        return c;
    }

    static void Click(Component c, string method, string argument)
    {
        // Only public methods are found; a null component leaves m null as well.
        MethodInfo m = c?.GetType().GetMethod(method);
        if (c != null && m == null)
        {
            Console.WriteLine("unknown method: " + method);
        }
        // The one argument word is converted to each parameter's type, so "releasedTheme 1" passes
        // the int 1. A method without parameters gets an empty array, and any word is ignored.
        m?.Invoke(c, m.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray());
    }

    /// <summary>An object tagged TAG enters the trigger of c's object or hits it; or that contact ends.</summary>
    static void Contact(Component c, string kind, string tag)
    {
        if (c == null)
        {
            return;
        }
        if (kind == "leave")
        {
            // The end of a contact carries no object: Engine passes null to a handler that takes a
            // parameter.
            Engine.Send(c.gameObject, "OnCollisionExit2D");
            return;
        }
        // A new scene object named and tagged with TAG plays the other body. A handler that
        // destroys it removes it from Engine's list; otherwise it stays until the next scene
        // switch.
        GameObject other = new GameObject(tag) { tag = tag };
        if (kind == "trigger")
        {
            // A trigger hands over a Collider2D on that object and a collision hands over a
            // Collision2D pointing at it, matching the two message signatures.
            Engine.Send(c.gameObject, "OnTriggerEnter2D", other.AddComponent<Collider2D>());
        }
        else
        {
            Engine.Send(c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
    }

    static void Show()
    {
        // Prints one line per object active in the hierarchy, in creation order: its path, then
        // details of the component kinds matched below. Other components add nothing.
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = PathOf(go.transform);
            foreach (Component c in go.components)
            {
                line += c switch
                {
                    Text t => " text \"" + t.text + "\"",
                    Slider s => " slider " + s.value,
                    Image i => " image fill " + i.fillAmount + (i.enabled ? "" : " disabled") + (i.overrideSprite ? " sprite " + i.overrideSprite.name : ""),
                    Button b => " interactable " + b.interactable,
                    Animator a => " animator " + (a.enabled ? "on" : "off"),
                    Rigidbody2D r => $" at ({r.transform.position.x}, {r.transform.position.y}) rotation {r.rotation} {r.constraints}",
                    _ => ""
                };
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Path from the root, for example "Menu/ThemePanel/Grass/Lock".
    /// </summary>
    static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;

    /// <summary>
    /// The parent defaults to the scene root. An inactive object's components get no Awake, Start
    /// or Update from Engine until it and its parents are active.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent) => Make(name, parent).AddComponent<Text>();

    static void Splash()
    {
        homepageprogressbar bar = Make("Splash").AddComponent<homepageprogressbar>();
        bar.loadingBar = Make("Bar", bar.transform).transform;
        // The bar's Image starts empty; homepageprogressbar fills it and the Percent label over
        // the frames.
        bar.loadingBar.gameObject.AddComponent<Image>().fillAmount = 0;
        bar.text = Label("Percent", bar.transform);
        bar.speed = 50;
    }

    static void Audio()
    {
        // Both HomePage and GamePlay call this because a scene switch destroys every object. Each
        // clip carries its sound's name, so AudioSource.Play prints "play NAME". The sources are
        // added by Audiomanager.Awake on the next frame.
        Make("Audiomanager").AddComponent<Audiomanager>().sounds = Sounds.Select(n => new Sound
        {
            name = n,
            clip = new AudioClip { name = n },
            volume = 1,
            loop = n == "Theme" || n == "GamePlaySound"
        }).ToArray();
    }

    static void Backgrounds(GameObject holder)
    {
        // Children are added in Themes order, so child i is theme i's background.
        holder.AddComponent<EnviromentSelection>();
        foreach (string theme in Themes)
        {
            Make(theme, holder.transform);
        }
    }

    static void HomePage()
    {
        Audio();
        UiManager ui = Make("Menu").AddComponent<UiManager>();
        // These panels start inactive, so their scripts do not run until UiManager shows them.
        ui.notEnoughCoins = Make("NotEnoughCoins", ui.transform, false);
        ui.ExitPanel = Make("ExitPanel", ui.transform, false);
        ui.helpPanel = Make("HelpPanel", ui.transform, false);

        ui.enviromentUnlock = Make("ThemePanel", ui.transform, false);
        ThemeUnlocker themes = ui.enviromentUnlock.AddComponent<ThemeUnlocker>();
        themes.noenoughcoin = ui.notEnoughCoins;
        // Theme i costs i × 500: Desert 0, Grass 500, Snow 1000, and so on up to Water 2500. Each
        // slot has a Lock child and an Animator.
        themes.mycarmanager = Themes.Select((name, i) =>
        {
            ThemeManager theme = Make(name, themes.transform).AddComponent<ThemeManager>();
            theme.themeNo = i;
            theme.themePrice = i * 500;
            theme.image = Make("Lock", theme.transform);
            theme.animator = theme.gameObject.AddComponent<Animator>();
            return theme;
        }).ToArray();
        ui.enviromentLeftCoins = Label("Coins", themes.transform);

        ui.carUnlock = Make("CarPanel", ui.transform, false);
        CarUnlocker cars = ui.carUnlock.AddComponent<CarUnlocker>();
        cars.noenoughcoin = ui.notEnoughCoins;
        // Three cars at i × 300: 0, 300 and 600 coins.
        cars.mycarmanager = Enumerable.Range(0, 3).Select(i =>
        {
            CarManager car = Make("Car" + i, cars.transform).AddComponent<CarManager>();
            car.carNo = i;
            car.carPrice = i * 300;
            car.carimage = Make("Lock", car.transform);
            car.animator = car.gameObject.AddComponent<Animator>();
            return car;
        }).ToArray();
        ui.carLeftCoins = Label("Coins", cars.transform);

        ui.LevelUnlocker = Make("LevelPanel", ui.transform, false);
        LevelManager levels = ui.LevelUnlocker.AddComponent<LevelManager>();
        // Eleven level slots. Index i of both arrays is level i; the button carries its own Image,
        // and the lock is a separate Image child.
        levels.buttonList = new Button[11];
        levels.imageList = new Image[11];
        for (int i = 0; i < 11; i++)
        {
            GameObject button = Make("Level" + i, levels.transform);
            button.AddComponent<Image>();
            levels.buttonList[i] = button.AddComponent<Button>();
            levels.imageList[i] = Make("Lock", button.transform).AddComponent<Image>();
        }
        Backgrounds(Make("Preview", levels.transform));

        // Top-level and active, so the LoadingScreen script runs while its panel starts hidden.
        LoadingScreen loading = Make("LoadingScreen").AddComponent<LoadingScreen>();
        loading.LoadScreenObj = Make("LoadingPanel", loading.transform, false);
        loading.slider = loading.LoadScreenObj.AddComponent<Slider>();
    }

    static void GamePlay()
    {
        Make("Camera").AddComponent<Camera>().gameObject.AddComponent<stretch>();
        // The 11 level objects are the GamePlay component's children in order, so child i is level
        // i.
        Transform levels = Make("Levels").AddComponent<GamePlay>().transform;
        for (int i = 0; i < 11; i++)
        {
            Make("Level" + i, levels);
        }
        // Only level 0 gets the rope: a Rigidbody anchor, with Rope and CharacterJoint on its
        // child.
        GameObject anchor = Make("RopeAnchor", levels.GetChild(0));
        anchor.AddComponent<Rigidbody>();
        GameObject rope = Make("Rope", anchor.transform);
        rope.AddComponent<CharacterJoint>();
        rope.AddComponent<Rope>();
        Backgrounds(Make("Enviroment"));

        // CarSelection starts before the cars, so only the selected car starts and drives.
        Transform cars = Make("Cars").AddComponent<CarSelection>().transform;
        Speedmanager speed = Make("Speedmanager").AddComponent<Speedmanager>();
        // Cycleani[i] is the wheel Animator of Car i.
        speed.Cycleani = new Animator[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject car = Make("Car" + i, cars);
            // Each car gets its own Rigidbody2D for CarController, an EndGame and a Wheel child
            // with WheelCollisionDetection.
            car.AddComponent<CarController>().rb = car.AddComponent<Rigidbody2D>();
            car.AddComponent<EndGame>();
            GameObject wheel = Make("Wheel", car.transform);
            wheel.AddComponent<WheelCollisionDetection>();
            speed.Cycleani[i] = wheel.AddComponent<Animator>();
        }

        Controller controller = Make("Controller").AddComponent<Controller>();
        controller.gameOver = Make("GameOver", controller.transform, false);
        controller.levelcompleted = Make("LevelCompleted", controller.transform, false);
        // The four result labels sit inside the level-complete panel, so they show only with it.
        controller.totalDistance = Label("TotalDistance", controller.levelcompleted.transform);
        controller.distance = Label("Distance", controller.levelcompleted.transform);
        controller.totalCoins = Label("TotalCoins", controller.levelcompleted.transform);
        controller.levelCompleted = Label("Level", controller.levelcompleted.transform);
        controller.HideControllers = Make("Controls", controller.transform);
        controller.Coins = Label("Coins", controller.transform);
        // The particle objects are hidden originals; Instantiate copies them as active objects
        // named with "(Clone)".
        controller.coinParticals = Make("CoinParticles", controller.transform, false);
        controller.oilParticals = Make("OilParticles", controller.transform, false);
        controller.boxParticals = Make("BoxParticles", controller.transform, false);

        GameObject sound = Make("Sound");
        // The Image sits on the same object as the Button, so Button.image finds it; the two
        // sprites are told apart by name.
        enabledisablesound toggle = sound.AddComponent<enabledisablesound>();
        sound.AddComponent<Image>();
        toggle.mybutton = sound.AddComponent<Button>();
        toggle.image1 = new Sprite { name = "SoundOn" };
        toggle.image2 = new Sprite { name = "SoundOff" };
        Audio();
    }
}
