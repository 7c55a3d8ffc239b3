// The start: builds the scene and runs its frames on typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each entry must match a public method name of buttonScirpt exactly, because Command looks it
    /// up by reflection; the list also serves as the help text.
    /// </summary>
    static string[] buttonNames = { "Play", "puse", "reusme", "retry", "rateuse", "moreapps", "showleaderboard", "exit" };
    /// <summary>
    /// These are static so the tests, through using static Program, can reach what Build wires;
    /// each Build replaces them all.
    /// </summary>
    public static GameManger gm;
    public static Player player;
    public static buttonScirpt buttons;
    public static tileManger tiles;
    public static TerrainManger terrain;
    public static Admanger ad;

    /// <summary>
    /// The position is set after parenting, so x, y and z are relative to the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.SetParent(parent?.transform);
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// The box's centre sits y above the object's origin, and returning the object lets Box wrap a
    /// Make call in one expression.
    /// </summary>
    static GameObject Box(GameObject obj, float y, float width, float height, float depth, bool trigger = false)
    {
        var box = obj.AddComponent<BoxCollider>();
        (box.center, box.size, box.isTrigger) = (new Vector3(0, y, 0), new Vector3(width, height, depth), trigger);
        return obj;
    }

    /// <summary>
    /// Sets fields by name, private ones included, the way the inspector would; a misspelled name
    /// makes GetField return null and the call throw.
    /// </summary>
    static void Wire(object target, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static void Build()
    {
        // Clearing first lets a test call Build again and get a fresh scene, saved values and
        // clock.
        Engine.Clear();
        gm = Make("GameManger").AddComponent<GameManger>();
        gm._cancases = new Canvas[4];
        for (int i = 0; i < 4; i++)
        {
            (gm._cancases[i] = Make("Canvas" + i).AddComponent<Canvas>()).enabled = i == 0;
            gm._cancases[i].gameObject.AddComponent<Animator>();
        }
        gm._your_score = gm._cancases[1].gameObject.AddComponent<Text>();
        gm._Best_score = gm._cancases[1].gameObject.AddComponent<Text>();
        ad = Make("Admanger").AddComponent<Admanger>();

        // The camera starts 6 above and 8 behind the player, which is the offset FallowPlayerCame
        // keeps.
        var playerObject = Make("Player", 11.928f, 1.26f, -14.42f);
        player = playerObject.AddComponent<Player>();
        player._animator = playerObject.AddComponent<Animator>();
        player._textScore = playerObject.AddComponent<Text>();
        // As a child, this trigger box tagged player moves with the player object.
        var model = Box(Make("model", parent: playerObject, tag: "player"), 0, 1, 2.6f, 1, true);
        var camera = Make("Main Camera", 11.928f, 7.26f, -22.42f);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        // Taken out of the scene so it stays a template to copy and never updates or collides.
        var scream = Engine.Prefab(new GameObject("scream"));
        scream.AddComponent<AudioSource>();
        var fall = model.AddComponent<fallPlayer>();
        fall.distanc = 0.4f;
        Wire(fall, ("_camera", camera), ("parent", playerObject), ("_gameManger", gm), ("_scremmPerfabe", scream));
        Wire(player, ("_gameManger", gm));
        // The ground spans x 10.65 to 14.65 and z -16.5 to -11.5, which puts it under the player's
        // start.
        Box(Make("ground", 12.65f, 0, -14, tag: "tile"), 0, 4, 0.2f, 5);

        var prefabs = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Anchors sit 4 ahead and 4 left, one tile size, in that child order: tests read ahead
            // as child 0 and left as child 1.
            prefabs[i] = Box(Make("tile" + i, tag: "tile"), 0, 4, 0.2f, 4);
            var anchors = Make("anchors", parent: prefabs[i]);
            Make("ahead", 0, 0, 4, anchors);
            Make("left", -4, 0, 0, anchors);
            Engine.Prefab(prefabs[i]);
        }
        tiles = Make("tileManger").AddComponent<tileManger>();
        Wire(tiles, ("tile", prefabs));
        tiles.setcurrent();

        // Wide bands across the way ahead, above the tiles and the rays' starts.
        terrain = Make("TerrainManger").AddComponent<TerrainManger>();
        terrain._player = player;
        terrain.terrain = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            // Pieces sit at z 10 and 50; with centre y 3 and height 3, each box spans y 1.5 to 4.5
            // above its object.
            var piece = Box(Make("terrain" + i, 0, 0, 10 + 40 * i), 3, 400, 3, 10, true);
            piece.AddComponent<terranscirpt>()._terrainManger = terrain;
            terrain.terrain[i] = piece.transform;
        }

        // Tests reach the Camera through buttons, so buttonScirpt has to stay on the camera
        // object.
        buttons = camera.AddComponent<buttonScirpt>();
        var follow = camera.AddComponent<FallowPlayerCame>();
        Wire(follow, ("_player", playerObject.transform));
        Wire(buttons, ("Player", player), ("_gameManger", gm), ("_camer", follow), ("_tileManger", tiles));
    }

    public static void Command(string line)
    {
        // For "tap" the || skips TryParse, so frames stays 1 and the tap lands on a single frame,
        // which clears tapped at its end; "20" runs 20 frames with no tap, and a negative number
        // runs none.
        Engine.tapped = line == "tap";
        int frames = 1;
        if (Engine.tapped || int.TryParse(line, out frames))
            for (int i = 0; i < frames; i++) Engine.Frame();
        else if (buttonNames.Contains(line))
            typeof(buttonScirpt).GetMethod(line).Invoke(buttons, null);
        else
            Console.WriteLine("commands: " + string.Join(", ", buttonNames) + ", tap, or a number of frames");
    }

    static void Main()
    {
        Build();
        // The loop starts on an empty line, so the help and a first status print before any input;
        // it ends at end of input or once exit sets Engine.quit.
        for (string line = ""; line != null && !Engine.quit; line = Console.ReadLine())
        {
            Command(line.Trim());
            Console.WriteLine($"t={Engine.time:0.00}s {gm.gameStates} player {player.transform.position} score {player._textScore.text}" +
                $" canvases {string.Join(",", Enumerable.Range(0, 4).Where(i => gm._cancases[i].enabled))}" +
                $" banner {(ad.banner ? "shown" : "hidden")} colour {buttons.GetComponent<Camera>().backgroundColor} {gm._Best_score.text}");
        }
    }
}
