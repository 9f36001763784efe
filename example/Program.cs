// The start: plays Unity's part for the game's scripts. It builds the menu scene and the "game-c#"
// scene from the real scripts (objects, placeholder art and sounds, public fields set as the saved
// scenes would), runs the frame loop of the Unity stand-in and turns typed commands into input.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The 100 cell markers of the game scene, index 0 for cell 1. The field is null until the game
    /// scene is first built. CellOf reads it, and Do only reaches CellOf once a GameManager is
    /// found, so only in the game scene.
    /// </summary>
    static GameObject[] cells;

    /// <summary>
    /// Reads commands until Application.Quit sets hasQuit or the input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.hasQuit && (line = System.Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>Registers both scenes, loads the menu and runs its first frame.</summary>
    public static void Start()
    {
        // Cleared so that a later Start, after a quit, runs frames again.
        Engine.hasQuit = false;
        SceneManager.builders["menu-c#"] = BuildMenu;
        SceneManager.builders["game-c#"] = BuildGame;
        SceneManager.LoadScene("menu-c#");
        // The first frame only carries out the pending load, since a scene changes at the end of a
        // frame; the second frame runs the menu scripts' Start and first Update.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Runs one command: tap NAME, click METHOD, type FIELD TEXT, swipe, wait SECONDS.</summary>
    public static void Do(string line)
    {
        // Split into at most three words, so the text of "type fd Ann Lee" stays "Ann Lee".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, System.StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "tap" && words.Length > 1 && GameObject.Find(words[1]) is GameObject target)
        {
            // The object's x and z become the press point. The Vector2 turns into (x, z, 0), and
            // the camera's ScreenPointToRay reads its x and y as board x and z, so the ray lands
            // on the object itself.
            Vector3 at = new Vector2(target.transform.position.x, target.transform.position.z);
            Input.Press(at);
            // Press and release go in separate frames because input is cleared after each frame,
            // so scripts see the button go down in one frame and up in the next.
            Engine.Frame();
            Input.Release(at);
            Engine.Frame();
        }
        else if (command == "click" && words.Length > 1 && GameObject.Find("Menu")?.GetComponent<Menu>() is Menu menu
            && typeof(Menu).GetMethod(words[1]) is var method && method != null)
        {
            method.Invoke(menu, null);
            Engine.Frame();
        }
        else if (command == "type" && words.Length > 1 && GameObject.Find(words[1])?.GetComponent<InputField>() is InputField field)
        {
            // With no text given, the field is emptied.
            field.text = words.Length > 2 ? words[2] : "";
            Engine.Frame();
        }
        else if (command == "swipe")
        {
            // The touch lasts for this one frame only.
            Input.Move(new Vector2(0.5f, 1f));
            Engine.Frame();
        }
        else if (command == "wait" && words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
        {
            // Runs round(seconds × 60) frames at time scale 1, so "wait 0.5" is 30 frames, and
            // stops early on a quit; the invariant culture makes "0.5" parse whatever the system's
            // locale.
            Engine.Run(seconds);
        }
        else
        {
            // An unknown or incomplete command returns here, before the cell report.
            Engine.Out.WriteLine("? " + line + "  (tap NAME, click METHOD, type FIELD TEXT, swipe, wait SECONDS)");
            return;
        }
        // After every other command, and only while the game scene is loaded, prints the cell
        // nearest to each token.
        if (GameObject.Find("GameManager")?.GetComponent<GlobalGameManager>() is GlobalGameManager game)
        {
            Engine.Out.WriteLine($"cells: {game.player_1.name} {CellOf(game.player_1)}, {game.AI.name} {CellOf(game.AI)}");
        }
    }

    /// <summary>The cell of the marker nearest to a token.</summary>
    public static int CellOf(GameObject token) =>
        1 + System.Array.IndexOf(cells, cells.OrderBy(c => Vector3.Distance(c.transform.position, token.transform.position)).First());

    /// <summary>Cell 1 at the bottom left, 10 to a row, each row turning back at its end.</summary>
    public static Vector3 CellPosition(int cell)
    {
        // Odd rows run right to left. Cell 15: row 1, column 9 - 4 = 5, so x = -0.32 + 0.71 = 0.39
        // and z = -2.7 + 0.907 = -1.793. Cell 1 is at (-3.16, 0, -2.7) and cell 100 at (-3.16, 0,
        // 5.463).
        int row = (cell - 1) / 10, column = row % 2 == 0 ? (cell - 1) % 10 : 9 - (cell - 1) % 10;
        return new Vector3(-0.32f + (column - 4) * 0.71f, 0f, -2.7f + row * 0.907f);
    }

    /// <summary>
    /// Constructing the GameObject adds it to the loaded scene. A hidden object made while a scene
    /// builds prints no "[hidden]" line, since output is muted during the build.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    static GameObject Shape(string name, float x = 0, float z = 0)
    {
        GameObject go = Make(name, x, z);
        // The Renderer gives the object a material and an enabled flag for the scripts to use.
        go.AddComponent<Renderer>();
        return go;
    }

    static GameObject Button(string name, float x, float z)
    {
        GameObject go = Shape(name, x, z);
        // The default 1×1 collider lets Physics.Raycast pick the object within half a unit of its
        // x and z.
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>
    /// Placeholder assets carry only a name, which is what printed lines show, as in "[sound]
    /// music".
    /// </summary>
    static Texture2D Texture(string name) => new Texture2D { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Common()
    {
        GameObject camera = Make("Main Camera");
        // The tag lets Camera.main find this camera; Common runs for both scenes.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>().clip = Clip("music");
        GameObject ads = Make("ads");
        ads.tag = "ads";
        ads.AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void BuildMenu()
    {
        Common();
        // Button_1 to Button_5 stand in a column at x 0, with z running from 2 down to -2.
        GameObject[] buttons = Enumerable.Range(1, 5).Select(i => Button("Button_" + i, 0, 3 - i)).ToArray();
        string[] others = { "Button_BG_1P", "Button_BG_2P", "support", "RESET", "share", "shareyes", "shareno", "more", "moreyes", "moreno", "rate", "rateyes", "rateno", "quit", "quityes", "quitno" };
        for (int i = 0; i < others.Length; i++)
        {
            // Four buttons to a row from x 2, spaced 1.2 apart both ways. The gap is wider than a
            // collider, so a tap at one button's centre hits no other. For example, "shareyes" (i
            // = 5) sits at (3.2, 1.8).
            Button(others[i], 2f + 1.2f * (i % 4), 3f - 1.2f * (i / 4));
        }

        menuManager manager = Make("menuManager").AddComponent<menuManager>();
        manager.menuButtons = buttons;
        manager.logos = new[] { Make("title_1", 0, 4.1f), Make("title_2", 0, -5f) };
        manager.finalPositionX = new float[] { 0, 0, 0, 0, 0 };

        GameObject menuObject = Make("Menu");
        menuObject.AddComponent<AudioSource>();
        Menu menu = menuObject.AddComponent<Menu>();
        menu.menuClickSfx = Clip("menuClickSfx");
        // The panels start hidden, and Find skips hidden objects, so until a script shows them a
        // command naming them prints the usage line.
        menu.namepanel = Make("namepanel", active: false);
        menu.loading = Make("loading", active: false);
        menu.quit = Make("quit panel", active: false);
        menu.share = Make("share panel", active: false);
        menu.more = Make("more panel", active: false);
        menu.rate = Make("rate panel", active: false);
        menu.menu = Make("menu");
        // These are the input fields that "type fd TEXT" and "type fd1 TEXT" fill.
        menu.fd = Make("fd").AddComponent<InputField>();
        menu.fd1 = Make("fd1").AddComponent<InputField>();
        // Assigned from Button_1 to Button_5, in that order.
        menu.startBtn = buttons[0];
        menu.start2Btn = buttons[1];
        menu.helpBtn = buttons[2];
        menu.aboutBtn = buttons[3];
        menu.optionsBtn = buttons[4];
        // Each public Texture2D field of Menu gets a texture named after the field, so none of
        // them is null and printed lines show which texture was used.
        foreach (var texture in typeof(Menu).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
        {
            texture.SetValue(menu, Texture(texture.Name));
        }
    }

    static GameObject[] Shapes(string field, int count) =>
        Enumerable.Range(0, count).Select(i => Shape($"{field}[{i}]")).ToArray();

    static void BuildGame()
    {
        Common();
        // Rebuilt on each load of the game scene, so CellOf measures against the current scene's
        // markers.
        cells = new GameObject[100];
        for (int cell = 1; cell <= 100; cell++)
        {
            cells[cell - 1] = Shape("cell_" + cell);
            cells[cell - 1].transform.position = CellPosition(cell);
            // Only the renderer is turned off; the marker stays active at its cell position.
            cells[cell - 1].GetComponent<Renderer>().enabled = false;
        }

        GameObject managerObject = Make("GameManager");
        managerObject.AddComponent<AudioSource>();
        managerObject.AddComponent<gfxActivator>();
        GlobalGameManager game = managerObject.AddComponent<GlobalGameManager>();
        // Each public AudioClip field gets a clip named after it, so a "[sound]" line names the
        // field.
        foreach (var clip in typeof(GlobalGameManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            clip.SetValue(game, Clip(clip.Name));
        }
        // This is the same array as cells, so the manager's positions and CellOf's cell numbers
        // agree.
        game.dummyPositions = cells;
        game.player_1 = Shape("__player_1");
        game.AI = Shape("__AI");
        // Both tokens start on cell 1.
        game.player_1.transform.position = game.AI.transform.position = CellPosition(1);
        game.AITextures = new[] { Texture("AITextures[0]"), Texture("AITextures[1]") };
        // The dice are buttons, so taps at (-1.5, -4) and (1.5, -4) hit them.
        game.dice = Button("Dice", -1.5f, -4f);
        game.dice_2 = Button("Dice_2", 1.5f, -4f);
        game.diceMats = Enumerable.Range(0, 6).Select(i => new Material { name = $"diceMats[{i}]" }).ToArray();
        game.backgroundPlane = Shape("backgroundPlane");
        game.backgroundTexture = Enumerable.Range(0, 5).Select(i => Texture($"backgroundTexture[{i}]")).ToArray();
        game.ladderGO = Shapes("ladderGO", 5);
        game.snakeGO = Shapes("snakeGO", 7);
        game.starGO = Shapes("starGO", 9);
        game.heartIcon = Shape("heartIcon");
        game.GUI_AI = Shape("GUI_AI");
        game.GUI_Circle = Shape("GUI_Circle");
        game.screenTextObject = Make("screenText");
        game.screenTextObject.AddComponent<TextMesh>();
        game.winPlaneText = Make("winPlaneText");
        game.winPlaneText.AddComponent<TextMesh>();
        game.mywinner = Make("win panel", active: false);
        game.mylooser = Make("lose panel", active: false);
        game.wintext = Make("wintext").AddComponent<Text>();
        game.loosetext = Make("loosetext").AddComponent<Text>();
        game.slideTrailRenderer = Make("slideTrailRenderer");
        // Prefabs are kept out of the scene: Find cannot see them and their scripts do not wake.
        // Only their clones from Instantiate join the scene.
        game.fireWorks = new[] { Engine.Prefab("fireWorks[0]"), Engine.Prefab("fireWorks[1]") };
        game.bubbleSplash = Engine.Prefab("bubbleSplash");
        game.starPrizeObject = Engine.Prefab("starPrizeObject");
        game.starPrizeObject.AddComponent<TextMesh>();
        // Instantiate copies both components onto each clone, whose starPrize.Start then writes
        // point into the clone's own TextMesh.
        game.starPrizeObject.AddComponent<starPrize>();
    }
}
