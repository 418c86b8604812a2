// The host's part: builds the seven scenes in build order with their objects, prefabs and shared
// materials, and plays the player's commands read from standard input, one a line, running 0.6 s of frames
// after each: press METHOD, type 1|2 TEXT, click X Y, key escape, wait SECONDS, show. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the player on the console. Commands come one a line from standard input, and what each show
// command prints goes to standard output.
Host.Play(Console.In, Console.Out);

public static class Host
{
    // Assets, made once, before any scene, and handed to every scene.
    static readonly Dictionary<string, Material> materials = "Green Blue Red Yellow BoxGreen BoxBlue BoxRed BoxYellow UIGreen UIBlue UIRed UIYellow"
        .Split(' ').ToDictionary(name => name, name => new Material { name = name });
    /// <summary>
    /// These assets are made on the first use of Host, before Play loads any scene, so the engine
    /// does not register them. They stay out of Engine.Objects, are never clicked, woken or shown,
    /// and outlive every scene load; only copies made with Instantiate join the active scene.
    /// </summary>
    static readonly GameObject dots = Prefab("Dots"), box = Prefab("Box");
    /// <summary>
    /// Line prefabs that differ only in the length of their collider: 5 and 9 for the straight
    /// sides, 5.59 and 6.1 for the tilted sides of Level 3 and Level 4, as the scene table below
    /// hands them out.
    /// </summary>
    static readonly GameObject side = Line(5), longSide = Line(9), triangleSide = Line(5.59f), hexagonSide = Line(6.1f);
    /// <summary>
    /// Each detector is an asset named after its component type, and its Box field gets the box
    /// prefab; objects named Box are what Show prints as cells.
    /// </summary>
    static readonly GameObject squareDetector = Detector<MakeSquare>(), rectangleDetector = Detector<MakeRectangle>();
    static readonly GameObject straightTriangleDetector = Detector<MakeStriaghtTriangle>(), rotatedTriangleDetector = Detector<MakeRotatedTriangle>();
    static readonly GameObject hexagonDetector = Detector<MakeHexagon>();

    /// <summary>
    /// Position in this array is the build index. Engine.Load(0) starts MainMenu, and an index
    /// passed to SceneManager.LoadScene picks the entry at that position, so reordering changes
    /// every scene switch. Each action runs after its scene is made active, so every object it
    /// makes belongs to that scene.
    /// </summary>
    static readonly (string, Action)[] scenes =
    {
        ("MainMenu", () => Canvas("Play Help Quit")),
        ("Help", () => Canvas("Back")),
        ("NameAndColourSelection", NameAndColourSelection),
        ("Level 1", () =>
        {
            // The build action sets the setup's fields before Engine.Load calls Wake, so the
            // setup's Awake already sees the camera, the prefabs and the detectors.
            var setup = Level<DotsSquareSetup>();
            setup.cam = Find<Camera>();
            setup.Dots = dots;
            // Horizontal and vertical lines share the one 5-long prefab.
            setup.HorizontalLines = setup.VerticalLines = side;
            setup.SquareDetectors = squareDetector;
        }),
        ("Level 2", () =>
        {
            var setup = Level<DotsRectangleSetup>();
            setup.cam = Find<Camera>();
            setup.Dots = dots;
            setup.HorizontalLines = setup.VerticalLines = side;
            // The 9-long prefab goes to HorizontalLines1, beside the 5-long ones.
            setup.HorizontalLines1 = longSide;
            setup.SquareDetectors = squareDetector;
            setup.RectangleDetector = rectangleDetector;
        }),
        ("Level 3", () =>
        {
            var setup = Level<DotsTriangleSetup>();
            setup.cam = Find<Camera>();
            setup.Dots = dots;
            setup.HorizontalLines = side;
            // Both tilt directions share the one prefab whose collider is 5.59 long.
            setup.LeftTiltedLine = setup.RightTiltedLine = triangleSide;
            setup.StraightTriangleDetector = straightTriangleDetector;
            setup.RotatedTriangleDetector = rotatedTriangleDetector;
            // The scene tool, set to three corners of a triangle.
            var tool = Make("DistanceBetween").AddComponent<DistanceBetween>();
            // origin is left at (0, 0, 0), so the three corners are (0, 0), (2.5, 5) and (5, 0).
            tool.origin = Make("origin");
            (tool.midddle = Make("midddle")).transform.position = new Vector3(2.5f, 5, 0);
            (tool.Destination = Make("Destination")).transform.position = new Vector3(5, 0, 0);
        }),
        ("Level 4", () =>
        {
            var setup = Level<DotsHexagonSetup>();
            setup.cam = Find<Camera>();
            setup.Dots = dots;
            setup.HorizontalLines = side;
            setup.LeftTiltedLine = setup.RightTiltedLine = hexagonSide;
            setup.HexagonDetector = hexagonDetector;
        }),
    };

    /// <summary>
    /// Each call starts over: it installs the scene table, clears the quit flag and loads build
    /// index 0, which drops the objects of any earlier play. Commands are read until input ends or
    /// the game calls Application.Quit.
    /// </summary>
    public static void Play(TextReader input, TextWriter output)
    {
        Engine.Scenes = scenes;
        Engine.HasQuit = false;
        Engine.Load(0);
        for (string command; !Engine.HasQuit && (command = input.ReadLine()) != null;)
        {
            // Splitting into at most three parts keeps spaces in the typed text: "type 2 Bo
            // Diddley" gives type, 2 and "Bo Diddley".
            var words = command.Trim().Split(' ', 3);
            // An unknown command word does nothing here but still runs the 0.6 s of frames below.
            switch (words[0])
            {
                case "press":
                    Press(words[1]);
                    break;
                case "type":
                    // The text goes straight into a field of the first SetObjects found. "1" picks
                    // player one and any other value picks player two; a missing text clears the
                    // field.
                    var names = Find<SetObjects>();
                    (words[1] == "1" ? names.PlayerOneText : names.PlayerTwoText).text = words.Length > 2 ? words[2] : "";
                    break;
                case "click":
                    // The click is cast on the next frame from z = -1000 along +z, so it meets the
                    // collider lying under that x and y.
                    Engine.Click(Number(words[1]), Number(words[2]));
                    break;
                case "key":
                    // Parsing ignores case, so "escape" gives KeyCode.Escape. Input.GetKeyUp
                    // answers true for it only during the next frame.
                    Engine.KeyUp(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "wait":
                    // wait runs its own frames, and then the usual 0.6 s runs as well.
                    Run(Number(words[1]));
                    break;
                case "show":
                    Show(output);
                    break;
            }
            // 0.6 s is 30 frames of 0.02 s. A click, a key and any scene load it requests are
            // handled within the first of them, and the rest let timers run.
            Run(0.6f);
        }
    }

    /// <summary>
    /// Invariant culture, so "-6.5" parses the same under any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// At most two decimals and no trailing zeros: 8 prints as "8", 10.5 as "10.5" and 1.666 as
    /// "1.67".
    /// </summary>
    static string Text(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    static void Run(float seconds)
    {
        // Counts frames, not game time: 0.6 s rounds to 30 frames and wait 1 to 50. Each frame
        // advances game time by 0.02 times Time.timeScale, so at a time scale of 0 the frames run
        // but timers stand still. A quit stops the loop at once.
        for (int frame = 0; frame < Math.Round(seconds / Engine.FrameTime) && !Engine.HasQuit; frame++) Engine.Frame();
    }

    // A UI button: calls that public method of the scene's SetObjects or PauseMenu.
    static void Press(string method)
    {
        // The cast gives ?? a common type; an object with neither component yields null.
        var buttons = Engine.Objects.Select(o => (MonoBehaviour)o.GetComponent<SetObjects>() ?? o.GetComponent<PauseMenu>());
        // Engine.Objects keeps creation order and includes inactive objects. The first object
        // whose type has a public method of that name receives the call, even if that object is
        // hidden.
        var target = buttons.FirstOrDefault(b => b?.GetType().GetMethod(method) != null);
        // An unknown method name does nothing. Send logs any exception the method throws, and play
        // goes on.
        if (target != null) Engine.Send(target, method);
    }

    // The screen as text.
    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Only active objects are listed, in creation order. One object can print several lines,
        // one per matching component.
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var position = o.transform.position;
            var renderer = o.GetComponent<MeshRenderer>();
            if (o.GetComponent<Text>() is Text text) output.WriteLine($"text {o.name}: {text.text}");
            if (o.GetComponent<TextMesh>() is TextMesh mesh) output.WriteLine($"text {o.name}: {mesh.text} {mesh.color}");
            // A null material prints as nothing, so an image without one reads with two spaces, as
            // in "image ColourSelectOne:  RGBA(1.000, 1.000, 1.000, 0.000)".
            if (o.GetComponent<Image>() is Image image) output.WriteLine($"image {o.name}: {image.material?.name} {image.color}");
            if (o.GetComponent<Camera>() is Camera camera) output.WriteLine("camera " + Text(camera.orthographicSize));
            if (o.GetComponent<ActivateLine>() != null)
                output.WriteLine($"line {Text(position.x)} {Text(position.y)} {(renderer.enabled ? renderer.material?.name : "hidden")}");
            // Cells are found by name: Instantiate keeps the original's name, so every copy of the
            // box prefab is called Box.
            if (o.name == "Box") output.WriteLine($"cell {Text(position.x)} {Text(position.y)} {renderer.material?.name}");
        }
    }

    /// <summary>
    /// Looks through every object, active or not, and throws if none has a T.
    /// </summary>
    static T Find<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>
    /// The object joins the active scene as soon as it is made. One made inactive is skipped by
    /// Wake until SetActive(true) wakes it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        if (!active) made.SetActive(false);
        return made;
    }

    static GameObject Label(string name, string text, GameObject parent = null, bool active = true)
    {
        var label = Make(name, parent, active);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // The MeshRenderer gives Show a renderer to read for lines and cells.
        prefab.AddComponent<MeshRenderer>();
        return prefab;
    }

    // A line: hidden until drawn, with a collider along its local x as long as the gap it spans, 1.2 thick.
    static GameObject Line(float length)
    {
        var line = Prefab("Line");
        line.AddComponent<ActivateLine>();
        // The ray runs along +z, so a click hits when it lies within half the length along the
        // line's own x and within 0.6 across it. For example, a 5-long horizontal line at (-10,
        // -6.5) takes clicks from x -12.5 to -7.5 and y -7.1 to -5.9.
        line.AddComponent<BoxCollider>().size = new Vector3(length, 1.2f, 1.2f);
        return line;
    }

    static GameObject Detector<T>() where T : MonoBehaviour, new()
    {
        var detector = new GameObject(typeof(T).Name);
        // T must have a public field named Box, and the prefab is set on the component before the
        // detector is returned.
        typeof(T).GetField("Box").SetValue(detector.AddComponent<T>(), box);
        return detector;
    }

    // SetObjects with every material and the animators of the buttons that the scene holds.
    static SetObjects Canvas(string animators)
    {
        var canvas = Make("Canvas").AddComponent<SetObjects>();
        // Every public instance Material field of SetObjects is filled from the dictionary under
        // its own name. Each such field name must therefore be one of the twelve keys, or the
        // lookup throws.
        foreach (var field in typeof(SetObjects).GetFields().Where(field => field.FieldType == typeof(Material) && !field.IsStatic))
            field.SetValue(canvas, materials[field.Name]);
        // Each name must be a public field of SetObjects that takes an Animator, and each gets its
        // own new root object.
        foreach (var name in animators.Split(' '))
            typeof(SetObjects).GetField(name).SetValue(canvas, Make(name).AddComponent<Animator>());
        return canvas;
    }

    static void NameAndColourSelection()
    {
        var canvas = Canvas("NextButton PreviousButton PreviousButton1 PreviousButton2 NextArrowButton PreviousArrowButton " +
            "SL1 SL2 SL3 RL1 RL2 RL3 TL1 TL2 TL3 HL1 HL2 HL3 Tri Sqr Rec hex");
        // The name panel starts active and holds both name texts and the four colour swatches, so
        // Show lists them until the panel is hidden.
        var names = canvas.nameSelection = Label("nameSelection", "Names and colours");
        canvas.PlayerOneText = Make("PlayerOneText", names).AddComponent<Text>();
        canvas.PlayerTwoText = Make("PlayerTwoText", names).AddComponent<Text>();
        canvas.ColourSelectOne = Swatch("ColourSelectOne", names);
        canvas.ColourSelectOneo = Swatch("ColourSelectOneo", names);
        canvas.ColourSelectTwo = Swatch("ColourSelectTwo", names);
        canvas.ColourSelectTwoo = Swatch("ColourSelectTwoo", names);
        // The shape and size panels start inactive, and so do the labels under them, until the
        // game activates a panel.
        var shapes = canvas.ShapeSelection = Label("ShapeSelection", "Choose a shape", active: false);
        canvas.square = Label("square", "Squares", shapes);
        canvas.rectangle = Label("rectangle", "Rectangles", shapes);
        canvas.triangle = Label("triangle", "Triangles", shapes);
        canvas.hexagon = Label("hexagon", "Hexagons", shapes);
        var sizes = canvas.level = Label("level", "Choose a size", active: false);
        canvas.squareChoice = Label("squareChoice", "Square boards", sizes);
        canvas.rectangleChoice = Label("rectangleChoice", "Rectangle boards", sizes);
        canvas.triangleChoice = Label("triangleChoice", "Triangle boards", sizes);
        canvas.hexagonChoice = Label("hexagonChoice", "Hexagon boards", sizes);
    }

    static GameObject Swatch(string name, GameObject parent)
    {
        var swatch = Make(name, parent);
        // Starts as fully transparent white, shown as RGBA(1.000, 1.000, 1.000, 0.000).
        swatch.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        return swatch;
    }

    // A level's objects, and its setup at the origin.
    static T Level<T>() where T : MonoBehaviour, new()
    {
        // The camera keeps an orthographic size of 5 until the level's setup changes it, and Show
        // prints that size.
        Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var canvas = Canvas("Menu1 Menu2");
        canvas.Player1 = Make("Player1");
        canvas.Player2 = Make("Player2");
        canvas.background = Make("background");
        canvas.background.AddComponent<Image>();
        var scores = Make("ScoreManager").AddComponent<ScoreManager>();
        // Scores are TextMeshes on the Player1 and Player2 objects, so Show prints each score with
        // its colour.
        scores.P1Text = canvas.Player1.AddComponent<TextMesh>();
        scores.P2Text = canvas.Player2.AddComponent<TextMesh>();
        // The pause panel and its Resume child stay hidden until the game activates the panel.
        var pause = Label("PauseMenu", "Paused", active: false);
        canvas.pauseMenu = Make("Pause").AddComponent<PauseMenu>();
        canvas.pauseMenu.PauseMenuUI = pause;
        canvas.pauseMenu.res = Make("Resume", pause).AddComponent<Animator>();
        Make("ChancesManager").AddComponent<ChancesManager>().Turn = Make("Turn").AddComponent<Text>();
        var gameOver = Make("GameOver").AddComponent<GameOver>();
        // Gameover starts inactive, and its Winner text with it, so Show lists no winner before
        // the game ends.
        gameOver.Gameover = Make("Gameover", active: false);
        gameOver.text = Make("Winner", gameOver.Gameover).AddComponent<Text>();
        // The setup is made last among the shared level objects, so the engine, which calls Awake
        // and Start in creation order, reaches it after them.
        return Make("Setup").AddComponent<T>();
    }
}
