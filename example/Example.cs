// The editor's part: builds the game's scenes in code, with blank art, and turns typed commands into frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Example
{
    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // The array index is the scene number that Engine.Load and SceneManager.LoadScene take: 0
        // builds the level, 1 a lone Winner object and 2 a lone Defeat object.
        Engine.scenes = new Action[] { Level, () => Make("Winner").AddComponent<WinnerRestart>(), () => Make("Defeat").AddComponent<DefeatRestart>() };
        Engine.Load(0);
        string line;
        // Reading stops at end of input or as soon as a frame has set Engine.quit, for example
        // through Application.Quit, so later lines are never read.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            Play(line);
        }
    }

    static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A verb exists only for two-word lines, so look, press, wait and show need exactly one
        // argument, while go is matched by its own three-word check.
        var verb = words.Length == 2 ? words[0] : null;
        var player = Find("Player");
        // named is looked up before any frame runs, so if those frames load another scene, show
        // still prints this object from the cleared scene.
        var named = verb != null ? Find(words[1]) : null;
        float x = 0, z = 0;
        int frames = 1;
        if (words.Length == 3 && words[0] == "go" && player != null && float.TryParse(words[1], out x) && float.TryParse(words[2], out z))
        {
            player.transform.position = new Vector3(x, 1, z);
        }
        else if (verb == "look" && player != null && named != null)
        {
            player.transform.LookAt(named.transform);
        }
        else if (verb == "press")
        {
            // Engine.Step clears the keys at its end, so a pressed key is seen only by the scripts
            // of the one frame this command runs.
            Engine.keys.Add(words[1]);
        }
        else if (verb == "wait" && float.TryParse(words[1], out x))
        {
            // Seconds become 0.02-second frames, rounded, with at least one: wait 0.5 gives 25
            // frames, wait 0.001 gives 1.
            frames = Math.Max(1, (int)Math.Round(x / Engine.step));
        }
        else if (verb != "show" || named == null)
        {
            Console.WriteLine("No such command or object: " + line);
            return;
        }
        // Every accepted command, go, look and press included, runs at least one frame, while
        // errors return before this loop; it ends early once a frame sets quit.
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Step();
        }
        // show reports the state after its one frame, listing each public field of every script on
        // the object through reflection.
        if (verb == "show")
        {
            Console.WriteLine(named.name + " at " + named.transform.position + " angles " + named.transform.eulerAngles);
            foreach (var script in named.components.OfType<MonoBehaviour>())
            {
                foreach (var field in script.GetType().GetFields())
                {
                    Console.WriteLine(named.name + "." + script.GetType().Name + "." + field.Name + " = " + field.GetValue(script));
                }
            }
        }
    }

    /// <summary>
    /// Searches every object of the current scene, hidden ones included; with a repeated name the
    /// first one made wins, and none gives null.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Every object stands at height 1, as go places the player; trigger null adds no collider,
    /// false a solid box and true a trigger box, both 1 by 2 by 1.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, bool? trigger = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, 1, z);
        if (trigger != null)
        {
            var collider = o.AddComponent<BoxCollider>();
            collider.size = new Vector3(1, 2, 1);
            collider.isTrigger = trigger.Value;
        }
        return o;
    }

    static GameObject Animated(string name, float x = 0, float z = 0, bool? trigger = null) => Make(name, x, z, trigger).AddComponent<Animator>().gameObject;

    static void Level()
    {
        var player = Make("Player", 0, 0, false);
        player.tag = "Player";
        var camera = player.AddComponent<Camera>();
        player.AddComponent<PlayerCasting>();
        player.AddComponent<EscapeQuit>();
        player.AddComponent<GlobalHealth>().healthDisplay = Make("Health").AddComponent<Text>().gameObject;
        // The tables are triggers at x 3 and -3; go 3 0 puts the player's box inside the first, so
        // the Engine sends OnTriggerEnter to its BlasterPickup.
        Blaster<BlasterBlast>("Blaster", Make("BlasterTable", 3, 0, true), camera);
        Blaster<BlasterBlastJulia>("JuliaBlaster", Make("JuliaTable", -3, 0, true), camera);

        var coin = Make("Coin", 0, 3, true);
        var pickup = coin.AddComponent<Pickup>();
        pickup.Coin = coin;
        pickup.CoinSound = coin.AddComponent<AudioSource>();
        coin.AddComponent<CoinRotate>();

        Make("DoorStep", 0, -3, true).AddComponent<OpenDoor>().theDoor = Animated("Door");
        var sarah = Make("SarahStep", 3, -3, true).AddComponent<SarahOpenDoor>();
        sarah.SarahDoor = Animated("SarahDoor");
        sarah.AlyssaDoor = Animated("AlyssaDoor");
        sarah.RachelDoor = Animated("RachelDoor");
        var magic = Make("MagicStep", -3, -3, true).AddComponent<MagicDoor>();
        magic.TheMagic = Make("Magic");
        magic.TheMagicB = Make("MagicB");
        magic.Hint = Make("Hint");
        // Resized to 4 by 2 by 4, the wall's near face lies at z 8, the nearest solid surface
        // straight ahead of a player at the origin facing forward.
        Make("Wall", 0, 10, false).GetComponent<BoxCollider>().size = new Vector3(4, 2, 4);

        var chicken = Animated("Chicken", 0, 20, false);
        var eyes = Make("ChickenEyes", 0, 20);
        eyes.AddComponent<LookAt>().thePlayer = player.transform;
        var ai = eyes.AddComponent<AI>();
        ai.Chicken = chicken;
        ai.ChickenSound = chicken.AddComponent<AudioSource>();
        ai.ChickenHurt = Make("ChickenHurt");
        ai.ChickenHurt.activeSelf = false;
        chicken.AddComponent<LookAt>().thePlayer = player.transform;
        Fall<EnemyFall>(chicken, eyes);

        var brian = Animated("BrianChicken", 20, 0, false);
        brian.AddComponent<EnemyFallBrian>().theChicken = brian;

        var small = Animated("SmallChicken", -20, 0, false);
        small.AddComponent<LookAt>().thePlayer = player.transform;
        Fall<EnemyFallSmall>(small, Make("SmallChickenEyes"));

        var mover = Animated("Mover", -20, 20, false);
        mover.AddComponent<NavMeshAgent>();
        var moverLook = mover.AddComponent<MoverLookAt>();
        moverLook.thePlayer = player.transform;
        moverLook.EGPDest = Make("MoverDest", -20, 10);
        Fall<MoverFallSmall>(mover, Make("MoverEyes"));
    }

    static void Blaster<T>(string name, GameObject table, Camera camera) where T : Component, new()
    {
        var blaster = Animated(name);
        var fx = Make(name + "FX");
        // Both start hidden without a log line, and scripts on hidden objects get neither Start
        // nor Update until shown.
        blaster.activeSelf = fx.activeSelf = false;
        // dynamic binds the member names at run time, so each T used here needs public theBlaster,
        // theBlasterFX, theBlasterSFX and fpsCam, or the assignment throws.
        dynamic blast = blaster.AddComponent<T>();
        blast.theBlaster = blaster;
        blast.theBlasterFX = fx;
        blast.theBlasterSFX = blaster.AddComponent<AudioSource>();
        blast.fpsCam = camera;
        var pickup = table.AddComponent<BlasterPickup>();
        pickup.realBlaster = blaster;
        pickup.fakeBlaster = table;
    }

    static void Fall<T>(GameObject chicken, GameObject eyes) where T : Component, new()
    {
        // As in Blaster, the names bind at run time; the chained assignment below gives theChicken
        // and theChickenMain the same object.
        dynamic fall = chicken.AddComponent<T>();
        fall.enemyAI = eyes;
        fall.theChicken = fall.theChickenMain = chicken;
    }
}
