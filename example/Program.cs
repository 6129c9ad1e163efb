// The game's start: it lays out the menu and five levels in code, as scenes would, and plays typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Setup must run before any command, because Run's lookups and reports depend on the scene
        // list it fills and the menu it lays out.
        Setup();
        string line;
        // The loop stops at end of input, where ReadLine gives null, or on a line that is exactly
        // quit. Every other line goes to Run and its report is printed.
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Setup()
    {
        SceneManager.scenes.Clear();
        // The menu goes in at index 0, which LoadScene(0) below lays out. The levels follow as
        // Level1 to Level5 at indices 1 to 5.
        SceneManager.scenes.Add(("Menu", Menu));
        foreach (int n in Enumerable.Range(1, 5))
        {
            // Each foreach pass has its own n, so each lambda builds its own level; for example,
            // Level3 lays out three obstacles.
            SceneManager.scenes.Add(("Level" + n, () => Level(n)));
        }
        SceneManager.LoadScene(0);
    }

    public static string Run(string command)
    {
        var words = command.Split(' ');
        // A button command has the form Type.method. For mainMenu.play, the script type is the
        // text before the first dot and the method is the text after the last dot. A command with
        // no dot uses the whole text for both.
        var button = command.Split('.');
        if (words[0] == "wait")
        {
            // For example, wait 0.5 runs 25 engine frames of 0.02 s each.
            Engine.Play(float.Parse(words[1]));
        }
        else if (words[0] == "steer")
        {
            // The axis keeps this value for every later frame until another steer command changes
            // it.
            Input.axes["Horizontal"] = float.Parse(words[1]);
        }
        else if (Engine.Live<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == button[0]) is MonoBehaviour script
            && script.GetType().GetMethod(button[^1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is MethodInfo method)
        {
            // Only scripts on objects active in the hierarchy are searched. DeclaredOnly limits
            // the match to methods the script's own class declares, so inherited members such as
            // StartCoroutine are not buttons. The method is called with no arguments.
            method.Invoke(script, null);
        }
        else
        {
            return "no button " + command + " in " + SceneManager.GetActiveScene().name;
        }
        // The scene name is read after the command runs, so a button that loads a scene reports
        // the new scene.
        var screen = SceneManager.GetActiveScene().name;
        if (Engine.Live<PlayerMove>().FirstOrDefault() is PlayerMove player)
        {
            screen += $" player {player.transform.position} speed {player.speed:F2}";
        }
        // Every live Text follows as " | name:text", in object creation order. Texts under a
        // hidden panel are left out because Live skips objects that are not active in the
        // hierarchy.
        return screen + string.Concat(Engine.Live<Text>().Select(text => $" | {text.gameObject.name}:{text.text}"));
    }

    static GameObject Box(string name, float z, float width = 1, float length = 1, float y = 0.5f)
    {
        var box = new GameObject(name);
        // x is always 0, so objects line up along the z axis. With the default y of 0.5, a box one
        // unit high sits on the ground, whose top is at 0. The scale is the box's size in the
        // engine's overlap test.
        box.transform.position = new Vector3(0, y, z);
        box.transform.localScale = new Vector3(width, 1, length);
        box.AddComponent<Collider>();
        return box;
    }

    // A panel is a text with a label; it starts hidden.
    static GameObject Ui(string name, string text = "", GameObject panel = null)
    {
        var ui = new GameObject(name);
        ui.AddComponent<Text>().text = text;
        // With no panel the object is a root; under a panel it is hidden whenever that panel is.
        ui.transform.parent = panel?.transform;
        // Objects with empty text start active, so the counters show at once. Any object given
        // text starts inactive until a script shows it.
        ui.SetActive(text == "");
        return ui;
    }

    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<mainMenu>();
        // The menu's about and howto fields hold the two screen objects, each carrying its own
        // screen script.
        var about = (menu.about = new GameObject("About")).AddComponent<aboutScreen>();
        var howto = (menu.howto = new GameObject("HowTo")).AddComponent<howtoplayScreen>();
        about.liveAbout = Ui("AboutPanel", "A 3D runner");
        howto.livehowto = Ui("HowToPanel", "Steer, collect stars, miss obstacles");
        // Each screen gets the other, so either one can reach the other's script.
        about.livehowto = howto;
        howto.liveAbout = about;
    }

    // Level n: n obstacles 15 apart, a star 5 before each, the goal 15 past the last.
    static void Level(int n)
    {
        // For n = 2, this puts obstacles at z 15 and 30, stars at 10 and 25, and the goal at 45.
        float goal = 15 * n + 15;
        // The ground is 10 wide and centred on half the goal distance, with length goal + 10, so
        // it runs from z -5 to goal + 5. At y -0.5 its top is at 0.
        Box("Ground", goal / 2, 10, goal + 10, -0.5f);
        var player = Box("Player", 0);
        var move = player.AddComponent<PlayerMove>();
        move.rb = player.AddComponent<Rigidbody>();
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 3, -6);
        camera.AddComponent<CameraFollow>().player = player.transform;
        for (int i = 1; i <= n; i++)
        {
            Box("Obstacle", 15 * i).AddComponent<Obstacle>();
            // The star's collider is a trigger, so touching it reports OnTriggerEnter instead of a
            // collision, and the player never counts as resting on it.
            Box("Star", 15 * i - 5).AddComponent<coin>().GetComponent<Collider>().isTrigger = true;
        }
        Box("Goal", goal, 10);
        var stars = Ui("Stars");
        var distance = Ui("Distance");
        var over = Ui("GameOver", "Game over");
        var win = Ui("Win", "Level complete");
        // All counter and screen scripts share this one object, which the player script also gets
        // as countControl. Because the object stays active, their buttons can be pressed while
        // their panels are hidden.
        var ui = move.countControl = new GameObject("Counters");
        var starCount = ui.AddComponent<displayCoin>();
        starCount.countDisplay = stars;
        // The end texts and win texts are children of their panel, so each shows only when its
        // panel does.
        starCount.countEndDisplay = Ui("EndStars", "", over);
        var distanceCount = ui.AddComponent<displayDis>();
        distanceCount.disCountDisplay = distance;
        distanceCount.disCountEndDisplay = Ui("EndDistance", "", over);
        distanceCount.disCountHold = move;
        Ui("EndText", "", over);
        move.end = ui.AddComponent<endScreen>();
        move.end.liveStars = stars;
        move.end.liveDistance = distance;
        move.end.gameOverScreen = over;
        move.win = ui.AddComponent<winScreen>();
        move.win.levelWinScreen = win;
        move.win.liveStars = stars;
        move.win.liveDistance = distance;
        move.win.starText = Ui("WinStars", "", win);
        move.win.disText = Ui("WinDistance", "", win);
        var pause = ui.AddComponent<pauseScreen>();
        pause.livePause = Ui("Pause", "Paused");
        pause.holdScreen = move;
        pause.star = starCount;
        pause.distance = distanceCount;
    }
}
