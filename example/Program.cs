// The start: plays the Unity editor's and player's part for the game's scripts. It builds each
// scene from the scripts, with blank named sprites in place of the art, runs frames, turns the
// typed commands into input and prints the screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static readonly string[] directions = { "left", "right", "up", "down" };
    static readonly KeyCode[] arrows = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow };

    // The scenes in build order: the scripts test buildIndex 2 and 3.
    static Program()
    {
        Host.AddScene("intro", Intro);
        Host.AddScene("menu", Menu);
        Host.AddScene("2048", () => Game2048(false));
        Host.AddScene("2048_kids", () => Game2048(true));
        Host.AddScene("Fibonacci", GameFibonacci);
        Host.AddScene("Quit", QuitDialog);
    }

    public static void Main(string[] args)
    {
        try
        {
            Boot(args.Length > 0 ? args[0] : null);
            Host.Run(0.5f);
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message + " (intro, menu, 2048, 2048_kids, Fibonacci, Quit)");
            return;
        }
        Console.WriteLine(Show());
        string line;
        while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Console.WriteLine(Do(line) ?? Show());
    }

    // Starts a new run of the player at the scene named.
    public static void Boot(string scene) { Host.Start(scene); }

    // Carries out one command and runs the frames after it; the answer is null when it was done.
    public static string Do(string command)
    {
        string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words[0], rest = words.Length > 1 ? words[1].Trim() : "";
        int direction = Array.IndexOf(directions, verb == "swipe" ? rest : verb);
        GameObject target = verb == "click" ? GameObject.Find(rest) : null;
        float seconds;
        if (verb == "esc") Host.Press(KeyCode.Escape);
        else if (verb == "swipe" && direction >= 0) Swipe(direction);
        else if (verb != "swipe" && direction >= 0) Host.Press(arrows[direction]);
        else if (target != null) Host.Click(target);
        else if (verb == "click") return "nothing named '" + rest + "' to click here";
        else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Host.Run(seconds);
            return null;
        }
        else return "unknown command '" + command.Trim() + "': left, right, up, down, esc, swipe DIRECTION, click NAME, wait SECONDS";
        Host.Run(0.5f);
        return null;
    }

    // A mouse drag from the middle of the screen, as EasyTouch reads it.
    static void Swipe(int direction)
    {
        var from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        var step = new Vector3(direction == 0 ? -20 : direction == 1 ? 20 : 0, direction == 2 ? 20 : direction == 3 ? -20 : 0, 0);
        for (int i = 0; i < 5; i++)
        {
            Host.Mouse(from + step * i, true);
            Host.Frame();
        }
        Host.Mouse(from + step * 5, false);
    }

    // The screen as text: the scene, the board, and each other object shown with its text or picture.
    public static string Show()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        for (int y = 3; y >= 0 && GameObject.Find("Number_Parent") != null; y--)
        {
            for (int x = 0; x < 4; x++) screen.Append('|').Append(Tile(x, y).PadLeft(6));
            screen.Append("|\n");
        }
        foreach (GameObject o in Host.Objects)
        {
            Renderer shown = o.GetComponent<Renderer>();
            if (shown != null && shown.enabled && o.transform.parent == null && o.tag != "Number")
                screen.Append(Describe(o)).Append('\n');
        }
        return screen.ToString().TrimEnd();
    }

    // A tile's text, or its picture's name where its digits are hidden; "" where there is none.
    public static string Tile(int x, int y)
    {
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Number"))
            if (Math.Round(tile.transform.position.x) == x && Math.Round(tile.transform.position.y) == y)
            {
                Transform digits = tile.transform.GetChild(0);
                if (digits.GetComponent<Renderer>().enabled) return digits.GetComponent<TextMesh>().text;
                return tile.GetComponent<SpriteRenderer>().sprite.name;
            }
        return "";
    }

    static string Describe(GameObject o)
    {
        Transform t = o.transform;
        string line = Format("{0} at ({1:0.0}, {2:0.0})", o.name, t.position.x, t.position.y);
        if (t.localScale != Vector3.one) line += Format(" scale {0:0.00}", t.localScale.x);
        if (t.eulerAngles != Vector3.zero)
            line += Format(" turned ({0:0}, {1:0}, {2:0})", t.eulerAngles.x % 360, t.eulerAngles.y % 360, t.eulerAngles.z % 360);
        TextMesh text = o.GetComponent<TextMesh>();
        return line + ": " + (text != null ? text.text.Replace('\n', ' ') : o.GetComponent<SpriteRenderer>().sprite.name);
    }

    static string Format(string format, params object[] values) { return string.Format(CultureInfo.InvariantCulture, format, values); }

    static void Intro()
    {
        Add("Intro", 0, 0, "logo").AddComponent<IntrotoMenu>();
        GameObject flare = Add("flara", 0, 0, "flare");
        flare.AddComponent<skalowanieEnd>().speed = 10;
        flare.transform.localScale = Vector3.zero;
        Add("flarkaEnd", 0, 0).transform.localScale = Vector3.one * 5;
    }

    static void Menu()
    {
        MainCamera().AddComponent<quit>();
        Add("Play2048", 0, 1, "button_2048").AddComponent<repeat1>();
        Add("PlayKids", 0, -1, "button_kids").AddComponent<repeat2>();
        Add("Cube", -1.5f, 3, "cube").AddComponent<SpinAroundY>();
        Add("CubeReverse", 1.5f, 3, "cube").AddComponent<SpinAroundYReverse>();
    }

    static void QuitDialog()
    {
        Add("Yes", -1, 0, "yes").AddComponent<yesQuit>();
        Add("No", 1, 0, "no").AddComponent<noQuit>();
    }

    static void Game2048(bool kids)
    {
        GameObject[] shared = Game("game_2048", Number(kids ? (Action<tekstura>)Toys : Circles));
        GameObject sounds = Add("SoundManager", 0, 0);
        SoundManager manager = sounds.AddComponent<SoundManager>();
        manager.fuzja = Sound("fuzja", sounds);
        manager.high = Sound("high", sounds);
        manager.tile = Sound("tile", sounds);
        manager.winner = Sound("winner", sounds);
        manager.nowyObrazek = Sound("nowyObrazek", sounds);
        for (int i = 2; kids && i <= 11; i++) Shadow(i);
        script_2048 game = Add("Game", 0, 0).AddComponent<script_2048>();
        Wire(game, shared);
        Wire(game, Add("Puchar", 1.5f, 1.5f, "trophy"), Add("PucharMaska", 1.5f, 1.5f, "trophy_mask"),
            Add("Kamien1", 1.5f, 1.5f, "stone"), Add("tekstGameOver", 1.5f, 3, "game_over"));
    }

    static void GameFibonacci()
    {
        GameObject[] shared = Game("game_fib", Number(null));
        Wire(Add("Game", 0, 0).AddComponent<Fibonacci>(), shared);
    }

    // What the games share; the objects bear the names of the game script's fields.
    static GameObject[] Game(string title, GameObject number)
    {
        MainCamera();
        Add("EasyTouch", 0, 0).AddComponent<EasyTouch>();
        Add("Number_Parent", 0, 0);
        Add("Grid", 0, 0);
        Add("You_Win_Button", 0, 0, null, null, Add("You_Win", 0, 0, null, "")).AddComponent<Object_Listener>();
        Add("Menu", 1.5f, -2, "menu_button").AddComponent<repeat>();
        return new[] { number, Host.Prefab(Add("Box", 0, 0, "box")),
            Ui("Score", setInScreen.orientation.leftTop), Ui("HighScore", setInScreen.orientation.rightTop),
            Ui("GameTime", setInScreen.orientation.leftBottom), Ui("BestTile", setInScreen.orientation.rightBottom),
            Ui("BG", setInScreen.orientation.fullScreen, "background"), Ui(title, setInScreen.orientation.top, title) };
    }

    // A UI element, text or picture, that the game script places at a screen edge with setInScreen.
    static GameObject Ui(string name, setInScreen.orientation side, string sprite = null)
    {
        GameObject ui = Add(name, 0, 0, sprite, sprite == null ? "" : null);
        if (sprite == null) ui.AddComponent<SelectObjects>();
        setInScreen place = ui.AddComponent<setInScreen>();
        place.myOrientation = side;
        place.enabled = false;
        return ui;
    }

    // The tile prefab: a picture with its digits as child 0; tekstura dresses it in the 2048 games.
    static GameObject Number(Action<tekstura> dress)
    {
        GameObject number = Add("Number", 0, 0, "tile");
        number.tag = "Number";
        number.AddComponent<SelectObjects>();
        Add("digits", 0, 0, null, "2", number).AddComponent<wylaczCyfry>();
        if (dress != null)
        {
            tekstura look = number.AddComponent<tekstura>();
            look.flara = Flare();
            dress(look);
        }
        return Host.Prefab(number);
    }

    // In 2048 the tile colours of script_2048, from 2 up to 4096, each with its circle.
    static void Circles(tekstura t)
    {
        t.czerwony = Rgb(250, 80, 80);
        t.niebieski = new Color32(0, 180, 250, 255);
        t.Green = Rgb(35, 239, 73);
        t.Yellow = Rgb(236, 213, 18);
        t.Pink = new Color32(251, 122, 255, 255);
        t.Purple = Rgb(85, 96, 236);
        t.DarkGreen = Rgb(201, 51, 255);
        t.Orange = Rgb(255, 128, 0);
        t.DarkBlue = Rgb(114, 229, 219);
        t.Katthai = Rgb(120, 0, 0);
        t.czarny = Rgb(0, 0, 0);
        t.biel = Rgb(255, 255, 254);
        foreach (string circle in new[] { "RedCircle", "BlackCircle", "GreenCircle", "YellowCircle", "PinkCircle", "PurpleCircle",
            "DarkGreenCircle", "OrangeCircle", "DarkBlueCircle", "KatthaiCircle", "Black2Circle", "WhiteCircle" })
            typeof(tekstura).GetField(circle).SetValue(t, Art(circle));
    }

    static Color Rgb(float r, float g, float b) { return new Color(r, g, b, 255) / 255f; }

    // In 2048_kids the toys, toy1 for the 2 up to toy11 for the 2048.
    static void Toys(tekstura t)
    {
        for (int i = 1; i <= 11; i++) typeof(tekstura).GetField("toy" + i).SetValue(t, Art("toy" + i));
    }

    // The flare prefab, that grows and spins over a tile up to the size of flarka, then goes.
    static GameObject Flare()
    {
        GameObject flare = Add("flara", 0, 0, "flare");
        flare.AddComponent<skalowanie>().speed = 1;
        Add("flara_ray", 0, 0, "flare_ray", null, flare).AddComponent<skalowanie1>().speed = 1;
        flare.transform.localScale = flare.transform.GetChild(0).localScale = Vector3.zero;
        Add("flarka", 0, 0).transform.localScale = Vector3.one * 0.28f;
        return Host.Prefab(flare);
    }

    // The shadow of toy i in 2048_kids, that Cienie{i} turns into the toy.
    static void Shadow(int i)
    {
        GameObject shadow = Add("Cienie" + i, (i - 2) * 0.48f - 0.66f, 4, "toy" + i + "_shadow");
        Type type = typeof(Cienie).Assembly.GetType("Cienie" + i);
        var cien = (Cienie)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(shadow, null);
        cien.kolor = Art("toy" + i);
    }

    static AudioSource Sound(string name, GameObject manager) { return Add(name, 0, 0, null, null, manager).AddComponent<AudioSource>(); }

    static GameObject MainCamera()
    {
        GameObject camera = Add("Main Camera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 4;
        return camera;
    }

    // A scene object at (x, y): with a picture it gets a blank sprite of that name, with text a TextMesh.
    static GameObject Add(string name, float x, float y, string sprite = null, string text = null, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (parent != null) o.transform.parent = parent.transform;
        if (sprite != null) o.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        if (text != null)
        {
            o.AddComponent<TextMesh>().text = text;
            o.AddComponent<Renderer>();
        }
        return o;
    }

    static Sprite Art(string name) { return new Sprite { name = name, texture = new Texture2D(100, 100) }; }

    // Sets the script's public fields from the objects of the same names, as the editor does.
    static void Wire(MonoBehaviour script, params GameObject[] objects)
    {
        foreach (GameObject o in objects) script.GetType().GetField(o.name).SetValue(script, o);
    }
}
