/*
 * Host runner: does the part of the engine's host and of the Menu and Game scene files, which are not
 * here. It builds both scenes in code (art is a blank placeholder), registers them with the engine
 * stand-in, loads Menu and plays the commands read from standard input, one a line:
 * press METHOD [ARG], key KEY, hit TAG, wait SECONDS, show.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Runner
{
    const float frame = 1 / 60f;

    public static void Main()
    {
        Start();
        string line;
        // As the engine's console does, a script's error is printed and the game goes on.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            try { Do(line); } catch (Exception e) { Console.WriteLine("error: " + e.Message); }
    }

    /// <summary>Loads Menu (the scene switches at the end of a frame), then runs one frame.</summary>
    public static void Start()
    {
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Game"] = BuildGame;
        SceneManager.LoadScene("Menu");
        Engine.Frame(frame);
        Engine.Frame(frame);
    }

    public static void Do(string line)
    {
        var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault(), arg = words.ElementAtOrDefault(1);
        if (command == "press" && arg != null)
            Press(arg, words.ElementAtOrDefault(2));
        else if (command == "key" && Enum.TryParse(arg, out KeyCode key))
        {
            Engine.Key(key);
            Engine.Frame(frame);
            Engine.Frame(frame);
        }
        else if (command == "hit" && arg != null)
            Hit(arg);
        else if (command == "wait" && float.TryParse(arg, out var seconds))
            for (var i = 0; i < Math.Round(seconds / frame); i++) Engine.Frame(frame);
        else if (command == "show")
            Show();
        else
            Console.WriteLine("unknown command: " + line);
    }

    /// <summary>A button's click, as a Button's OnClick set in a scene: calls the scene script's
    /// public method, with the argument where it takes one.</summary>
    static void Press(string methodName, string arg)
    {
        foreach (var script in Engine.objects.Select(o => o.GetComponent<MonoBehaviour>()).Where(s => s != null).ToList())
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null) continue;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new object[] { arg } : null, null);
            Engine.Frame(frame);
            return;
        }
        Console.WriteLine("unknown method: " + methodName);
    }

    /// <summary>The player's collider enters the trigger of an object tagged so, at its position.</summary>
    static void Hit(string tag)
    {
        var player = Engine.objects.Select(o => o.GetComponent<Player>()).First(p => p != null);
        var other = new GameObject(tag) { tag = tag };
        other.transform.position = player.transform.position;
        player.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Engine.Frame(frame);
    }

    static void Show()
    {
        Console.WriteLine($"scene {Engine.sceneName}, time scale {Time.timeScale}");
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var line = $"{o.name} {o.transform.position}";
            if (o.GetComponent<Text>() is Text text) line += $" text \"{text.text}\"";
            if (o.GetComponent<Button>() is Button button) line += $" interactable {button.interactable}";
            if (o.GetComponent<RectTransform>() is RectTransform rect) line += $" size {rect.sizeDelta}";
            if (o.GetComponent<MeshRenderer>() is { enabled: false }) line += " hidden";
            Console.WriteLine(line);
        }
    }

    static GameObject Make(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Make(name, active).AddComponent<T>();

    static GameObject Sound(string name) => Add<AudioSource>(name).gameObject;

    static void BuildMenu()
    {
        var menu = Add<Menu>("Menu");
        menu.soundOnButton = Add<Button>("soundOnButton");
        menu.soundOffButton = Add<Button>("soundOffButton");
        menu.startButton = Add<Button>("startButton");
        menu.clickSound = Sound("clickSound");
        menu.loadingBackground = Make("loadingBackground", false);
        var loading = Add<RectTransform>("loading", false);
        loading.sizeDelta = new Vector2(500, 40);
        menu.loading = loading.gameObject;
    }

    static void BuildGame()
    {
        var player = Add<Player>("player");
        player.transform.position = new Vector3(0, 0.529f, 0);
        player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<MeshRenderer>();
        player.gameObject.AddComponent<GoogleAdInterstitial>();
        player.moveSpeed = 20;
        player.camera = Add<Rigidbody>("camera").gameObject;
        player.camera.transform.position = new Vector3(0, 2, -4);
        player.grounds = new[] { "Road1", "Road2", "Road3", "Road4", "Road5", "Road6" }.Select((code, i) =>
        {
            var road = Add<Road>(code, false);
            road.Code = code;
            road.Size = 30 + 5 * i;
            return road;
        }).ToArray();
        player.waves = new[] { Make("wave") };
        player.helikopter = Make("helikopter", false);
        player.fireworks = Add<ParticleSystem>("fireworks", false).gameObject;
        player.boomForPlayer = Add<ParticleSystem>("boomForPlayer", false).gameObject;
        player.boomForBox = Add<ParticleSystem>("boomForBox", false).gameObject;
        player.boxTotalNumber = Add<Text>("boxTotalNumber");
        player.distance = Add<Text>("distance");
        player.pauseMenuBoxScore = Add<Text>("pauseMenuBoxScore");
        player.pauseMenuBestBoxScore = Add<Text>("pauseMenuBestBoxScore");
        player.finishMenuBoxScore = Add<Text>("finishMenuBoxScore");
        player.finishMenuBestBoxScore = Add<Text>("finishMenuBestBoxScore");
        player.pauseMenu = Add<Canvas>("pauseMenu", false);
        player.finishMenu = Add<Canvas>("finishMenu", false);
        player.gameMusicSound = Sound("gameMusicSound");
        player.clickSound = Sound("clickSound");
        player.explosionSound = Sound("explosionSound");
        player.boxSound = Sound("boxSound");
        player.gameOverSound = Sound("gameOverSound");
    }
}
