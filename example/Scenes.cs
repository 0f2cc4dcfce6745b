// The host's part: Unity would load a scene and drive its scripts. Scene files are not written
// here, so this builds the title scene and the level in code and plays one frame per line of
// standard input through the engine's stand-in (stubs/UnityEngine).
using System.Globalization;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Status prints the characters in this order and finds each with GameObject.Find, so the names
    /// must match those Level passes to Character.
    /// </summary>
    static readonly string[] Characters = { "ADA", "Spooky", "Phantom", "Chuck" };
    /// <summary>
    /// Each is a child of the canvas and starts inactive; Status reaches them through
    /// Transform.Find, which sees inactive children, where GameObject.Find would not.
    /// </summary>
    static readonly string[] Panels =
        { "Ui - ADA", "Ui - Spooky", "Ui - Phantom", "Ui - Chuck", "TxtCarte", "TxtInterraction", "TxtErrorCart", "MenuExit" };

    public static void Title()
    {
        // Clearing the engine first keeps objects and input of an earlier scene out of this one.
        Engine.NewScene();
        new GameObject("MenuStart").AddComponent<MenuStartManager>();
    }

    public static void Level()
    {
        Engine.NewScene();
        // A solid box with its top at y 0; a contact sets a 2-high character's y to -0.5 + (1 + 2)
        // / 2 = 1, where Character places them.
        Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);
        var ada = Character<AdaController>("ADA", 0);
        ada.tag = "ADA";
        var spooky = Character<SpookyController>("Spooky", -4);
        var phantom = Character<PhantomController>("Phantom", 4);
        // Without gravity, Phantom's height changes only through its velocity.
        phantom.GetComponent<Rigidbody>().useGravity = false;
        var chuck = Character<ChuckController>("Chuck", 8);
        chuck.AddComponent<Animator>();

        var canvas = new GameObject("Canvas - UI");
        foreach (var panel in Panels)
            Child(canvas, panel).SetActive(false);
        foreach (var sound in new[] { "TakeItem", "Unlock", "Error" })
            new GameObject(sound).AddComponent<AudioSource>();

        Box("ClefOrange", new Vector3(0, 1, 4), new Vector3(1, 2, 1), true).AddComponent<ClefOrange>();
        var laser = Box("Laser", new Vector3(0, 1, 12), new Vector3(4, 2, 0.5f), true);
        // Status reports the laser as armed while this Beam child is active.
        laser.AddComponent<Laser>().Pactiv = Child(laser, "Beam");
        var card = new GameObject("Card");
        card.transform.position = new Vector3(0, 2, 8);
        // The card starts inactive, so the reader is handed it directly.
        card.SetActive(false);
        var reader = Box("Lecteur", new Vector3(0, 1, 8), new Vector3(2, 2, 2), true).AddComponent<LecteurManager>();
        reader.Door = laser;
        reader.KeyTodisplay = card;
        Box("EndButton", new Vector3(0, 1, 16), new Vector3(2, 2, 2), true).AddComponent<EndButton>();

        // The controller's Awake runs inside AddComponent, before these fields are set; they are
        // in place by its Start, which the first Frame calls.
        var game = new GameObject("GameController").AddComponent<GameController>();
        game.ADA = ada;
        game.ADA_cam = CameraOf(ada);
        game.Spooky = spooky;
        game.Spooky_cam = CameraOf(spooky);
        game.Phantom = phantom;
        game.Phantom_cam = CameraOf(phantom);
        game.Chuck = chuck;
        game.Chuck_cam = CameraOf(chuck);
        new GameObject("ExitMenu").AddComponent<ExitMenuManager>();
    }

    /// <summary>
    /// The collider is centred on position; trigger boxes only get trigger messages, while solid
    /// ones hold up bodies that land on them.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        var collider = box.AddComponent<Collider>();
        collider.size = size;
        collider.isTrigger = trigger;
        return box;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // The Rigidbody comes before the controller, whose Awake takes it.
    static GameObject Character<T>(string name, float x) where T : MonoBehaviour, new()
    {
        var character = Box(name, new Vector3(x, 1, 0), new Vector3(1, 2, 1), false);
        character.AddComponent<Rigidbody>();
        character.AddComponent<T>();
        // CameraOf finds the camera by this name, so the two must agree.
        var cam = Child(character, name + "Cam");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        cam.AddComponent<CameraRotate>();
        return character;
    }

    /// <summary>
    /// Transform.Find looks only at direct children, inactive ones too, so this works while a
    /// camera is switched off.
    /// </summary>
    public static GameObject CameraOf(GameObject character) => character.transform.Find(character.name + "Cam").gameObject;

    static string Status(bool title)
    {
        var parts = new List<string>();
        if (!title)
        {
            foreach (var name in Characters)
            {
                var character = GameObject.Find(name);
                // Adding 0f turns a negative zero into zero, so the pitch prints 0 rather than -0.
                float pitch = CameraOf(character).transform.localEulerAngles.x + 0f;
                // The first MonoBehaviour on a character is its controller, since Box and
                // Character add only a Collider and a Rigidbody before it; a star marks the one
                // that is enabled.
                parts.Add(name + (character.GetComponent<MonoBehaviour>().enabled ? "*" : "") + " "
                    + character.transform.position + " pitch " + pitch.ToString("0.##", CultureInfo.InvariantCulture));
            }
            var canvas = GameObject.Find("Canvas - UI").transform;
            var shown = Panels.Where(p => canvas.Find(p).gameObject.activeSelf).ToList();
            parts.Add("ui: " + (shown.Count > 0 ? string.Join(", ", shown) : "-"));
            parts.Add("key: " + (Inv.COrange ? "yes" : "no"));
            parts.Add("laser: " + (GameObject.Find("Laser").transform.Find("Beam").gameObject.activeSelf ? "armed" : "open"));
            parts.Add("punch: " + (GameObject.Find("Chuck").GetComponent<Animator>().GetBool("Punch") ? "yes" : "no"));
        }
        parts.Add("cursor: " + (Cursor.visible ? "shown" : "hidden"));
        parts.Add("scene: " + (Engine.LoadedScene ?? "-"));
        // A title line reads, for example, "3 cursor: shown | scene: -"; a level line puts the
        // characters, ui, key, laser and punch parts before those two.
        return Engine.frameCount + " " + string.Join(" | ", parts);
    }

    // `title` plays the title scene, else the level. One line a frame: the keys held and
    // MouseX=n, MouseY=n.
    public static int Main(string[] args)
    {
        // Any other first argument, or none, plays the level.
        bool title = args.Length > 0 && args[0] == "title";
        if (title)
            Title();
        else
            Level();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var keys = new List<KeyCode>();
            float mouseX = 0, mouseY = 0;
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Substring(7) drops the seven characters of MouseX=, so MouseX=2 sets mouseX to
                // 2; a value that does not parse falls through to the key check and ends the run.
                if (word.StartsWith("MouseX=") && float.TryParse(word.Substring(7), NumberStyles.Float, CultureInfo.InvariantCulture, out mouseX))
                    continue;
                if (word.StartsWith("MouseY=") && float.TryParse(word.Substring(7), NumberStyles.Float, CultureInfo.InvariantCulture, out mouseY))
                    continue;
                // Enum.IsDefined matches names exactly, so w or a number is rejected, where
                // Enum.Parse alone would accept a number.
                if (!Enum.IsDefined(typeof(KeyCode), word))
                {
                    Console.WriteLine("no such key: " + word);
                    // Frames already played stay played; exit code 1 marks the bad word.
                    return 1;
                }
                keys.Add(Enum.Parse<KeyCode>(word));
            }
            // Each input line is one frame with one fixed step.
            Engine.Frame(keys, mouseX, mouseY);
            Console.WriteLine(Status(title));
        }
        return 0;
    }
}
