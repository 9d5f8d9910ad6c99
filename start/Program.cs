// The start: plays the Unity player's part for the game's scripts. It boots the first scene, lays out
// each scene the game loads as the editor would have saved it, and turns typed lines into clicks,
// keys and contacts, printing one line of what the player now sees after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the current scene's objects: Layout sets them, Status reads them, and a null one means the
/// scene lacks that part.
/// </summary>
public static class Program
{
    /// <summary>
    /// Level count: the level panel gets 10 + 5 children, and Status reports locks for levels 2 to
    /// 5.
    /// </summary>
    const int Levels = 5;
    static GameObject boot, canvas, map;
    static Transform cam, lockPnl, levels;
    static Image sound;
    static GameObject[] buses;

    public static void Main()
    {
        // Subscribed first, so every load a script asks for ends in Layout, after the engine has
        // dropped the old scene's objects.
        SceneManager.sceneLoaded += Layout;
        Engine.scene = "Boot";
        boot = Make("MainController");
        Make("LoadingScreen", boot.transform);
        boot.AddComponent<MainController>();
        // Activation runs the controller's Awake and OnEnable now; Start waits for the first
        // frame, so the first status line comes before it.
        boot.SetActive(true);
        Status();
        for (string line; (line = Console.ReadLine()) != null; ) Run(line.Trim());
    }

    /// <summary>Made inactive, so that its scripts get Awake only once their fields are wired and it is activated.</summary>
    static GameObject Make(string name, Transform parent = null, bool active = false)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent) go.transform.SetParent(parent);
        if (active) go.SetActive(true);
        return go;
    }

    static void Layout(Scene scene)
    {
        // Cleared on each load so Status never reports objects of the scene just left.
        canvas = map = null;
        cam = levels = null;
        buses = null;
        // Case-insensitive: "MainScene" and "mainScene" both reach Menu, while Status prints the
        // name as it was loaded.
        switch (scene.name.ToLowerInvariant())
        {
            case "mainscene": Menu(); break;
            case "skyline": Level(true); break;
            case "freemode": Level(false); break;
            case "adtest": Make("adtest", null, true).AddComponent<adtest>(); break;
        }
    }

    static void Menu()
    {
        canvas = Make("Canvas");
        // Panel order fixes child indices: child 3, the Level panel, becomes lockPnl; only Start
        // is switched on.
        foreach (var panel in new[] { "Start", "Mode", "Bus", "Level" }) Make(panel, canvas.transform, panel == "Start");
        lockPnl = canvas.transform.GetChild(3);
        // Children 0 to 8 are buttons; child 9+i is the lock over level i+1, and level 1 is open.
        for (int k = 0; k < 10 + Levels; k++) Make(k < 9 ? "Button" + k : "Lock" + (k - 8), lockPnl, k != 9);
        var ui = canvas.AddComponent<MainMenuUIController>();
        ui.ExitPnl = Make("ExitPnl", canvas.transform);
        ui.btnSound = Make("btnSound", canvas.transform, true);
        sound = ui.btnSound.AddComponent<Image>();
        ui.btnAds = Make("btnAds", canvas.transform, true);
        ui.SoundImage = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
        ui.MyCamera = Make("MyCamera", null, true).AddComponent<Camera>();
        cam = ui.MyCamera.transform;
        // Camera targets at x = 0, 10 and 20; Status prints the camera's x, so its easing toward
        // them shows.
        ui.points = new[] { 0, 10, 20 }.Select(x =>
        {
            var point = Make("Point" + x, null, true).transform;
            point.position = new Vector3(x, 0, 0);
            return point;
        }).ToArray();
        canvas.SetActive(true);
    }

    /// <summary>Skyline (career) has a levelManager with the levels; in freeMode bus 0 starts active.</summary>
    static void Level(bool career)
    {
        map = Make("Map", null, true);
        var minimap = map.AddComponent<KGFMapSystem>();
        canvas = Make("Canvas");
        foreach (var panel in new[] { "Hud", "Failed", "Complete", "Pause", "Fade" }) Make(panel, canvas.transform, panel == "Hud");
        canvas.AddComponent<CameraFade>().fadePnl = canvas.transform.GetChild(4).gameObject;
        var ui = canvas.AddComponent<UIController>();
        ui.map = map;
        buses = ui.BusController = new GameObject[3];
        for (int i = 0; i < buses.Length; i++)
        {
            // Buses start inactive, so their scripts wake only once activated; Status shows the
            // Rigidbody's isKinematic as frozen, and finish passes on the Collider.
            var bus = buses[i] = Make("Bus" + i);
            bus.tag = "Player";
            bus.AddComponent<Rigidbody>();
            bus.AddComponent<Collider>();
            bus.AddComponent<RCCCarControllerV2>();
            var driver = bus.AddComponent<BusController>();
            driver.map = minimap;
            driver._animation = bus.AddComponent<Animation>();
        }
        canvas.SetActive(true);
        if (!career)
        {
            buses[0].SetActive(true);
            return;
        }
        // Inactive until its five Level children and the buses are set, so levelManager wakes with
        // everything wired; the Level children themselves stay inactive.
        var manager = Make("LevelManager");
        levels = manager.transform;
        for (int n = 1; n <= Levels; n++) Make("Level" + n, levels).AddComponent<LevelComplete>();
        manager.AddComponent<levelManager>().Bus = buses;
        manager.SetActive(true);
    }

    /// <summary>
    /// Tests activeSelf, so a child switched on under an inactive parent still counts.
    /// </summary>
    static IEnumerable<GameObject> Shown(Transform parent) =>
        Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).Where(g => g.activeSelf);

    static void Run(string line)
    {
        var words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : null;
        // Each command but frames is followed by ten frames, 0.2 s of game time at scale 1, then
        // one status line.
        int frames = 10;
        // frames N runs N frames only; key holds its key down for one of the ten; load just queues
        // the scene for the first frame; crash sends the active bus a collision with a new object
        // named and tagged by the argument; finish sends the first active Level the bus's
        // collider.
        if (words[0] == "frames") frames = int.Parse(arg);
        else if (words[0] == "key") { Engine.Frame(Enum.Parse<KeyCode>(arg)); frames--; }
        else if (words[0] == "load") SceneManager.LoadScene(arg);
        else if (words[0] == "crash") Bus().SendMessage("OnCollisionEnter", new Collision { collider = Tagged(arg) });
        else if (words[0] == "finish") Shown(levels).First().SendMessage("OnTriggerEnter", Bus().GetComponent<Collider>());
        else if (!Click(words[0], arg))
        {
            // Returns with neither frames nor status, so Player counts this line into the next
            // command's step.
            Console.WriteLine("No button calls " + words[0]);
            return;
        }
        for (int i = 0; i < frames; i++) Engine.Frame();
        Status();
    }

    static GameObject Bus() => buses.FirstOrDefault(b => b.activeSelf);

    static Collider Tagged(string tag)
    {
        var other = Make(tag, null, true);
        other.tag = tag;
        return other.AddComponent<Collider>();
    }

    /// <summary>As a Button's OnClick: the public method of that name on an active script, with ARG as an int where it takes one.</summary>
    static bool Click(string name, string arg)
    {
        foreach (var script in Engine.Scripts())
        {
            // DeclaredOnly keeps inherited members such as StartCoroutine from being clicked;
            // scripts are searched in the order their objects were made.
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (method == null) continue;
            var p = method.GetParameters();
            // "levelSelection 2" passes the int 2; a string parameter gets the raw argument.
            // Exceptions are printed, and the click still counts as handled.
            Engine.Call(script, method, p.Length == 0 ? null : new[] { p[0].ParameterType == typeof(int) ? int.Parse(arg) : (object)arg });
            return true;
        }
        return false;
    }

    static void Status()
    {
        var s = SceneManager.GetActiveScene().name;
        if (boot.transform.GetChild(0).gameObject.activeSelf) s += " | loading";
        if (canvas) s += " | " + string.Join(",", Shown(canvas.transform).Select(g => g.name));
        // Player splits output into steps at " | volume ", so every status line needs this item.
        s += " | volume " + AudioListener.volume + " | time " + Time.timeScale;
        if (map) s += " | map " + (map.activeSelf ? "on" : "off");
        if (levels) s += " | " + string.Join(",", Shown(levels).Select(g => g.name));
        if (buses != null && Bus() is GameObject bus)
        {
            var rc = bus.GetComponent<RCCCarControllerV2>();
            s += $" | {bus.name} accelerometer {rc.useAccelerometerForSteer} wheel {rc.steeringWheelControl} frozen {bus.GetComponent<Rigidbody>().isKinematic}";
        }
        // Only the menu sets cam. Level n's lock is child 8 + n, so level 2's is child 10, and
        // "locked 4,5" means the locks over levels 2 and 3 are off.
        if (cam) s += $" | camera {cam.position.x:0.00} | sound {sound.sprite.name} | locked "
            + string.Join(",", Enumerable.Range(2, Levels - 1).Where(n => lockPnl.GetChild(8 + n).gameObject.activeSelf));
        Console.WriteLine(s);
    }
}
