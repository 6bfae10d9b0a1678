using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scenes, built in code as the editor lays them out; the art is blank placeholder sprites.
public static class Scenes
{
    public static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        // Parent comes first: its setter keeps the world position, so localPosition then counts
        // from the parent. A Desk under a Reception at 10 ends at x 10.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // A prefab is an inactive object
    static GameObject Prefab(string name)
    {
        var go = Make(name, 0, 0);
        // Inactive objects stay in Host.objects, but Find, tag search and frames skip them.
        go.SetActive(false);
        return go;
    }

    // Child 0 shows the object's sprite
    static GameObject WithSprite(GameObject go)
    {
        // Callers add other children only after this, so the sprite stays child 0.
        Make("Sprite", 0, 0, go.transform).AddComponent<SpriteRenderer>();
        return go;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static T Interact<T>(GameObject go, GameObject interaction) where T : Interacter
    {
        go.tag = "Interact";
        var interacter = go.AddComponent<T>();
        interacter.OnClickInteraction = interaction;
        return interacter;
    }

    static GameObject MakeWorker(string name, int salary, GameObject followToggle)
    {
        var go = WithSprite(Prefab(name));
        var worker = go.AddComponent<Worker>();
        worker.Name = name;
        worker.Salary = salary;
        var npc = Interact<NPCInteracter>(go, followToggle);
        npc.SpriteA = Art(name + "A");
        npc.SpriteB = Art(name + "B");
        npc.SpriteC = Art(name + "C");
        npc.SpriteD = Art(name + "D");
        return go;
    }

    static GameObject MakeRoom(GameObject go, GameObject game)
    {
        go.tag = "Room";
        // Inside must be child 0, because the boost test shakes GetChild(0).
        Make("Inside", 0, 0, go.transform);
        var room = go.AddComponent<Room>();
        room.Personal = 2;
        room.Daten = 2;
        room.Polizei = 10;
        room.XP = 20;
        // MoneyGain_s and MoneyGain_i pair up by index: Hacker earns 100 and Coder 60.
        room.MoneyGain_s = new List<string> { "Hacker", "Coder" };
        room.MoneyGain_i = new List<int> { 100, 60 };
        room.boostMultiplicator = 3;
        room.boostDauer = 500;
        room.boostCooldown = 1000;
        room.game = game;
        return go;
    }

    static GameObject Machine<T>(string name, float x) where T : Interaction
    {
        // The prefab is named after the Interaction type. The machine at x only points to it, and
        // the prefab is what is returned, so the caller can set its fields.
        var game = Prefab(typeof(T).Name);
        game.AddComponent<T>();
        Interact<Interacter>(Make(name, x, 0), game);
        return game;
    }

    public static void Office()
    {
        Host.Clear();
        // Registered after Clear, because Clear empties the scene table.
        SceneManager.scenes["Roulette"] = Roulette;
        var camera = Make("Main Camera", 0, 0);
        camera.AddComponent<Camera>();
        var zoom = Make("Zoom Camera", 0, 0);
        zoom.AddComponent<Camera>();
        var main = Make("Main", 0, 0).AddComponent<MainRessources>();
        main.camera = camera;
        main.zoom = zoom;
        foreach (var name in new[] { "DatenBar", "Polizei", "XP" })
        {
            var bar = Make(name, 0, 0);
            bar.AddComponent<Bar>();
            // Fill starts at 0 width.
            Make("Fill", 0, 0, bar.transform).transform.localScale = new Vector3(0, 1, 1);
        }
        Make("Money", 0, 0).AddComponent<TextMesh>().text = main.Money + "$$$$";
        Make("Level", 0, 0).AddComponent<TextMesh>().text = "lvl " + main.Level;

        var player = WithSprite(Make("Player1", 0, 0));
        player.AddComponent<Rigidbody2D>();
        var controller = player.AddComponent<PlayerController>();
        controller.speed = 0.5f;
        controller.camera = camera;
        controller.zoom = zoom;
        controller.SpriteA = Art("WalkA");
        controller.SpriteB = Art("WalkB");
        controller.SpriteC = Art("WalkC");
        controller.SpriteD = Art("WalkD");
        Make("Stair0", -5, 0);

        var followToggle = Prefab("FollowToggle");
        followToggle.AddComponent<FollowToggle>();
        var hacker = MakeWorker("Hacker", 50, followToggle);
        var hireMenu = WithSprite(Prefab("HireMenu"));
        // Price is child 1 after the sprite, and the tests read it there.
        Make("Price", 0, 0, hireMenu.transform).AddComponent<TextMesh>();
        var hire = hireMenu.AddComponent<HireMenu>();
        // The three lists pair up by index: Hacker at 500, Coder at 1000.
        hire._hireAble = new List<GameObject> { hacker, MakeWorker("Coder", 20, followToggle) };
        hire._images = new List<Sprite> { Art("Hacker"), Art("Coder") };
        hire._money = new List<int> { 500, 1000 };
        Interact<Interacter>(Make("Desk", 0, 0, Make("Reception", 10, 0).transform), hireMenu);

        var roulette = Machine<Roulletestart>("RouletteMachine", 110);
        roulette.GetComponent<Interaction>().player = player;
        MakeRoom(Make("Room", 30, 0), roulette);
        // An active Hacker clone stands in the Room, while the prefab itself stays inactive.
        Object.Instantiate(hacker).transform.position = new Vector3(30, 0, 0);
        MakeRoom(Make("Archive", 60, 10), roulette);

        var chooser = Prefab("UpDownChoser");
        chooser.AddComponent<UpDownChoserScript>();
        // Both doors share one chooser prefab and point at each other.
        var door = Interact<DoorScript>(Make("Door", 45, 0), chooser);
        var doorUp = Interact<DoorScript>(Make("DoorUp", 45, 10), chooser);
        door.Up = doorUp.gameObject;
        doorUp.Down = door.gameObject;

        var buildMenu = WithSprite(Prefab("RoomBuildMenu"));
        // Title is child 1, so Price here is child 2.
        Make("Title", 0, 0, buildMenu.transform);
        Make("Price", 0, 0, buildMenu.transform).AddComponent<TextMesh>();
        var build = buildMenu.AddComponent<RoomBuildMenu>();
        build.Buildable = new List<GameObject> { MakeRoom(Prefab("ServerRoom"), roulette), MakeRoom(Prefab("Lab"), roulette) };
        build.Images = new List<Sprite> { Art("ServerRoom"), Art("Lab") };
        build.Money = new List<int> { 20000, 50000 };
        Interact<Interacter>(Make("Sign", 0, 0, Make("Slot", 60, 0).transform), buildMenu);

        // Machines stand 10 apart from x 70, and the roulette machine is at 110.
        Machine<BulletHellGameStart>("BulletHellMachine", 70);
        Machine<HackHack>("HackMachine", 80);
        Machine<Kaefigspielstart>("CageMachine", 90);
        Machine<PreyGameStart>("PreyMachine", 100);
    }

    public static void Roulette()
    {
        var part = Prefab("Part");
        part.AddComponent<MeshFilter>();
        part.AddComponent<MeshCollider>();
        var arc = part.AddComponent<MakeTriangle>();
        arc.degPerVert = 5;
        arc.radius = 4;
        // It sits below the office at y -50, because this scene is added to the same objects
        // instead of replacing them.
        var wheel = Make("Wheel", 0, -50).AddComponent<PartController>();
        wheel.speeeeeeeed = 20;
        wheel.greenNumber = 3;
        wheel.partPrefab = part;
        wheel.WinScreen = Prefab("WinScreen");
        wheel.LostScreen = Prefab("LostScreen");
        var sponsor = Make("Sponsor", 0, -55);
        sponsor.AddComponent<Text>().text = "Sponsored by ";
        sponsor.AddComponent<TextControl_Roulette>();
    }

    // One line of input: NAME=VALUE sets a gamepad axis or button, OBJECT.METHOD sends that message, a number N runs N frames
    public static void Play(string line)
    {
        // Words run in order, so "X=1 20 X=0" holds the axis for 20 frames.
        foreach (var word in line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            int frames;
            if (word.Contains('='))
            {
                // A value that is not a number makes float.Parse throw.
                Input.axes[word.Split('=')[0]] = float.Parse(word.Split('=')[1]);
            }
            else if (int.TryParse(word, out frames))
            {
                // Zero or a negative N runs no frames.
                for (int i = 0; i < frames; i++)
                    Host.Frame();
            }
            else
            {
                // Only active objects are found, and a missing one is skipped.
                GameObject.Find(word.Split('.')[0])?.SendMessage(word.Split('.')[1]);
            }
        }
    }

    // One line of what the screen shows
    public static string Show()
    {
        // Lists the active root objects with their active children nested in brackets, for example
        // Reception[Desk].
        return "Money " + GameObject.Find("Money").GetComponent<TextMesh>().text
            + " | Level " + GameObject.Find("Level").GetComponent<TextMesh>().text
            + " | Daten " + Fill("DatenBar") + " Polizei " + Fill("Polizei") + " XP " + Fill("XP")
            + " | Player1 " + GameObject.Find("Player1").transform.position
            + " | " + string.Join(" ", Host.objects.Where(o => o.transform.parent == null && o.activeSelf).Select(Describe))
            + " | scenes: " + string.Join(" ", SceneManager.loaded);
    }

    public static float Fill(string bar)
    {
        return GameObject.Find(bar).transform.GetChild(0).localScale.x;
    }

    static string Describe(GameObject go)
    {
        // Inactive children and everything below them are left out.
        var children = Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).Where(c => c.activeSelf);
        return go.name + (children.Any() ? "[" + string.Join(" ", children.Select(Describe)) + "]" : "");
    }
}
