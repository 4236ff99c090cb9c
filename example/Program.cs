// The start: does what the Unity engine does for the game's scripts. It makes each scene's objects,
// hands the scenes to the stand-in's SceneManager in build order, loads scene 0, and runs frames as it
// reads typed commands, one a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly (string name, Action build)[] scenes =
    {
        ("Menu", BuildMenu),
        ("Game", BuildGame),
        ("Scoreboard", BuildScoreboard),
        ("Wheel", BuildWheel)
    };

    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Start();
        string line;
        // The quit flag is checked before each read, so a command that leads to Application.Quit
        // ends the program without reading another line. A null from ReadLine, at the end of
        // input, ends it too.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        // Launch only marks scene 0 as pending. The first frame's end destroys nothing, then
        // builds and wakes scene 0. The second frame runs Start and then Update for its
        // behaviours.
        Engine.Launch(scenes);
        Frames(2);
    }

    /// <summary>
    /// An object of the loaded scene by name, or null.
    /// </summary>
    public static GameObject Find(string name)
    {
        // A name can stay in the dictionary after a scene change destroys its object. So found
        // must also pass the UnityEngine.Object bool test, which in Unity is false for destroyed
        // objects; otherwise a name from an earlier scene would be returned.
        return objects.TryGetValue(name, out GameObject found) && found ? found : null;
    }

    public static void Run(string line)
    {
        // Runs of spaces are dropped, and rest rejoins the other words with single spaces. For
        // example, "point   Spoon 1" gives command "point" and name "Spoon 1".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string rest = string.Join(" ", words.Skip(1));
        // Whatever a command throws is printed, and the loop reads the next line. This covers a
        // bad number, an unknown name, a missing word for touch or set, or a Button that is
        // absent.
        try
        {
            switch (words[0])
            {
                case "load":
                    Load(rest);
                    break;
                case "hold":
                case "release":
                    // Enum.Parse is case-sensitive, so "hold LeftShift" works and "hold leftshift"
                    // throws. Holding a key that is already held does not mark it pressed again,
                    // because SetKey only adds to pressed when held.Add succeeds.
                    Input.SetKey(Enum.Parse<KeyCode>(rest), words[0] == "hold");
                    break;
                case "axis":
                    // The last word is the value and the words between are the axis name. For
                    // example, "axis Mouse X 0.5" sets "Mouse X" to 0.5.
                    Input.SetAxis(string.Join(" ", words.Skip(1).SkipLast(1)), Number(words.Last()));
                    break;
                case "point":
                    // A bare "point" clears the pointer, so the next frame sends OnMouseExit to
                    // the object that was hovered.
                    Input.pointedObject = words.Length > 1 ? Named(rest) : null;
                    break;
                case "click":
                    // The key goes down for one frame, so GetKeyDown is true and OnMouseDown
                    // reaches the pointed object if it is active. A second frame with the key up
                    // follows. The pointer stays on the object afterwards.
                    Input.pointedObject = Named(rest);
                    Input.SetKey(KeyCode.Mouse0, true);
                    Frames(1);
                    Input.SetKey(KeyCode.Mouse0, false);
                    Frames(1);
                    break;
                case "touch":
                    // Only the second and third words are read here and in set, so those names
                    // cannot contain spaces.
                    Engine.Touch(Named(words[1]), Named(words[2]));
                    break;
                case "set":
                    Set(Named(words[1]), words[2]);
                    break;
                case "press":
                    // This invokes the listeners at once, without a frame. Anything they queue,
                    // such as a scene load, waits for the next frame, for example from a "wait".
                    Named(rest).GetComponent<Button>().onClick.Invoke();
                    break;
                case "wait":
                    // Seconds become frames of the fixed 0.02 s, whatever the time scale. For
                    // example, "wait 1" is 50 frames and "wait 0.5" is 25. "wait 0.01" gives 0.5,
                    // which Math.Round's round-to-even turns into 0 frames.
                    Frames(words.Length > 1 ? (int)Math.Round(Number(rest) / 0.02f) : 1);
                    break;
                case "show":
                    if (words.Length > 1)
                        Show(Named(rest));
                    else
                        ShowState();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    static void Frames(int count)
    {
        // Stops as soon as quit is requested, so a long wait ends with the frame that quit.
        for (int i = 0; i < count && !Application.quitRequested; i++)
            Engine.Frame();
    }

    /// <summary>
    /// As opening the scene and pressing Play: it loads at the end of one frame and starts in the next.
    /// </summary>
    static void Load(string scene)
    {
        // A number is used directly as the build index; any other text is matched against the
        // scene names. So "load 2" and "load Scoreboard" are the same. An unknown name gives -1,
        // which the range check rejects.
        int index = int.TryParse(scene, out int number) ? number : Array.FindIndex(scenes, s => s.name == scene);
        if (index < 0 || index >= scenes.Length)
            throw new ArgumentException("unknown scene: " + scene);
        SceneManager.LoadScene(index);
        // The first frame ends with the switch: old objects are destroyed, the new ones are built
        // and woken. The second frame runs their Start and Update.
        Frames(2);
    }

    static GameObject Named(string name)
    {
        return Find(name) ?? throw new ArgumentException("unknown object: " + name);
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Set(GameObject control, string value)
    {
        // The first matching component wins, in the order Toggle, Slider, Dropdown. bool.Parse
        // takes "true" or "false" in any case, and int.Parse takes a Dropdown option index.
        if (control.GetComponent<Toggle>())
            control.GetComponent<Toggle>().isOn = bool.Parse(value);
        else if (control.GetComponent<Slider>())
            control.GetComponent<Slider>().value = Number(value);
        else if (control.GetComponent<Dropdown>())
            control.GetComponent<Dropdown>().value = int.Parse(value);
        else
            Console.WriteLine(control.name + " has no Toggle, Slider or Dropdown");
    }

    static void Show(GameObject shown)
    {
        Console.WriteLine(shown.name + ": active " + shown.activeSelf + ", position " + shown.transform.position + ", rotation " + shown.transform.rotation.eulerAngles);
        // Transform is left out because position and rotation are already printed above.
        foreach (Component component in shown.GetComponents<Component>().Where(component => !(component is Transform)))
        {
            // The engine's components tell what they hold; the game's scripts show their public fields.
            string held = component.GetType().Assembly == typeof(Component).Assembly ? component.ToString()
                : string.Join(", ", component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Select(field => field.Name + " " + Format(field.GetValue(component))));
            // For scripts, DeclaredOnly limits the list to fields the script's own class declares,
            // static ones included, not those inherited from MonoBehaviour.
            Console.WriteLine("  " + component.GetType().Name + ": " + held);
        }
    }

    static object Format(object value)
    {
        // A reference to another component prints as its game object's name, so a Text field shows
        // as "Score" rather than the text it holds. A null prints as "none". Anything else goes
        // through string concatenation.
        return value is Component component ? component.gameObject.name : value ?? "none";
    }

    static void ShowState()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Reads only engine-wide static state; it throws if no scene has become active yet, since
        // the active index is still -1.
        Console.WriteLine("scene " + scene.name + " (" + scene.buildIndex + "), time scale " + Time.timeScale
            + ", cursor " + Cursor.lockState + (Cursor.visible ? " visible" : " hidden")
            + ", screen " + Screen.width + " x " + Screen.height + (Screen.fullScreen ? " fullscreen" : " windowed"));
    }

    /// <summary>
    /// Every object a scene builds goes through here, which is what makes it reachable by name from
    /// the commands.
    /// </summary>
    static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        if (parent != null)
            made.transform.parent = parent.transform;
        made.transform.position = new Vector3(x, y, z);
        // A later object with the same name replaces the earlier entry. For example, the Menu and
        // Game scenes each make a "MainCamera", and only the one from the loaded scene is found.
        objects[name] = made;
        return made;
    }

    static Text MakeText(string name, GameObject parent, string text = "")
    {
        Text made = Make(name, parent: parent).AddComponent<Text>();
        made.text = text;
        return made;
    }

    static Material Blank(string name)
    {
        // Each call makes a separate material, so objects never share one; the name is what show
        // prints.
        return new Material(Shader.Find("Standard")) { name = name };
    }

    static void BuildMenu()
    {
        GameObject opening = Make("Opening");
        opening.AddComponent<Canvas>();
        opening.AddComponent<skipOpening>();
        Make("MenuControl").AddComponent<menuController>();
        string[] items = { "Play", "Settings", "About", "Quit" };
        for (int mode = 0; mode < items.Length; mode++)
        {
            // The index gives both the startGame mode and the height. Modes 0 to 3 sit at y 2,
            // 1.5, 1 and 0.5, at z 3.
            GameObject item = Make(items[mode], 0f, 2f - mode * 0.5f, 3f);
            item.AddComponent<MeshRenderer>().material = Blank(items[mode]);
            startGame action = item.AddComponent<startGame>();
            action.mode = mode;
            action.outlineTexture = Blank("outline");
        }
        GameObject menuCanvas = Make("MenuCanvas");
        menuCanvas.AddComponent<Canvas>();
        // The options screen gets MenuCanvas as the screen its Back returns to, and the menu's
        // camera for the field of view.
        MakeOptions(menuCanvas, Make("MainCamera", 0f, 1f, 0f).AddComponent<Camera>());
    }

    /// <summary>
    /// The options screen, hidden; its Back shows menu.
    /// </summary>
    static GameObject MakeOptions(GameObject menu, Camera sceneCamera)
    {
        GameObject options = Make("Options", tag: "Options");
        // The canvas starts disabled, so the options are hidden until a script enables them.
        options.AddComponent<Canvas>().enabled = false;
        SettingsManager settings = options.AddComponent<SettingsManager>();
        settings.fullscreenToggle = Make("Fullscreen", parent: options).AddComponent<Toggle>();
        settings.resolutionDropdown = Make("Resolution", parent: options).AddComponent<Dropdown>();
        settings.musicVolumeSlider = MakeSlider("Music", options, 0f, 1f, 1f);
        // The slider starts at 60, matching the FOVLabel text and the Camera default field of
        // view.
        settings.fovSlider = MakeSlider("FOV", options, 30f, 110f, 60f);
        settings.fovLabel = MakeText("FOVLabel", options, "Field Of View - 60");
        settings.backButton = Make("Back", parent: options).AddComponent<Button>();
        settings.settingsObject = options;
        settings.menuObject = menu;
        settings.cameraObject = sceneCamera;
        settings.musicSource = Make("MusicSource", parent: options).AddComponent<AudioSource>();
        return options;
    }

    static Slider MakeSlider(string name, GameObject parent, float min, float max, float value)
    {
        Slider slider = Make(name, parent: parent).AddComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        return slider;
    }

    static void BuildGame()
    {
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<CharacterController>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        move.walkSpeed = 2f;
        // The camera is a child of the player at height 2.5. PlayerMove and PlayerLook both refer
        // to it, and look.playerBody points back to the player.
        GameObject mainCamera = move.mainCamera = Make("MainCamera", 0f, 2.5f, 0f, player);
        Camera view = mainCamera.AddComponent<Camera>();
        // Two profiles are made: "regular" is on the camera's post-processing behaviour, and
        // "hurt" is handed to PlayerLook.
        mainCamera.AddComponent<PostProcessingBehaviour>().profile = new PostProcessingProfile { name = "regular" };
        PlayerLook look = mainCamera.AddComponent<PlayerLook>();
        look.mouseSensitivity = 2f;
        look.playerBody = player.transform;
        look.hurtProfile = new PostProcessingProfile { name = "hurt" };
        Make("stuffHand", 0.4f, 2f, 0.8f, mainCamera, "stuffHand");
        GameObject cane = Make("Cane", 0.4f, 1.5f, 0.5f, mainCamera, "Cane");
        cane.AddComponent<Animator>();
        caneSoundHandler caneSound = cane.AddComponent<caneSoundHandler>();
        caneSound.caneSound = new AudioClip { name = "caneTap" };
        caneSound.caneSource = cane.AddComponent<AudioSource>();
        cane.AddComponent<CaneAnimation>();

        GameObject score = Make("ScoreController", tag: "ScoreController");
        scoreController scores = score.AddComponent<scoreController>();
        scores.scoreText = MakeText("Score", score);
        scores.spoonText = MakeText("Energy", score, "(100%)");
        GameObject spoons = Make("Spoons", tag: "Spoons");
        spoons.AddComponent<Animator>();
        spoonController meter = spoons.AddComponent<spoonController>();
        meter.fullSpoon = new Sprite { name = "full" };
        meter.halfSpoon = new Sprite { name = "half" };
        meter.noSpoon = new Sprite { name = "empty" };
        // Range(1, 5) makes Spoon1 to Spoon5, all starting on the full sprite. They are assigned
        // in order to spoonN1 to spoonN5.
        GameObject[] icons = Enumerable.Range(1, 5).Select(i => MakeImage("Spoon" + i, spoons, meter.fullSpoon)).ToArray();
        meter.spoonN1 = icons[0];
        meter.spoonN2 = icons[1];
        meter.spoonN3 = icons[2];
        meter.spoonN4 = icons[3];
        meter.spoonN5 = icons[4];
        Make("Label", tag: "object").AddComponent<Text>();

        // Dishes get trash false and a "dirty" material; Can and Wrapper get trash true and a
        // "trash" material. Only the Mug is flagged specialMug.
        MakeItem("Plate", 1f, 1f, 2f, false);
        MakeItem("Bowl", -1f, 1f, 2f, false);
        MakeItem("Mug", 0f, 1f, 2f, false).specialMug = true;
        MakeItem("Can", 1.5f, 1f, 1f, true);
        MakeItem("Wrapper", -1.5f, 1f, 1f, true);
        // The Bin keeps trashHandler's default fields, while the Sink's handler is set to trash
        // false and given the clean and specialMug materials.
        Make("Bin", -2f, 0f, 2f).AddComponent<trashHandler>();
        GameObject sink = Make("Sink", 2f, 0f, 2f, tag: "Sink");
        trashHandler sinkPile = sink.AddComponent<trashHandler>();
        sinkPile.trash = false;
        sinkPile.cleanTexture = Blank("clean");
        sinkPile.specialMug = Blank("specialMug");
        sink.AddComponent<sinkHandler>();
        GameObject tap = Make("Tap", 2f, 1f, 1.5f);
        tap.AddComponent<MeshRenderer>().material = Blank("tap");
        tap.AddComponent<cleanHandler>().outlineTexture = Blank("outline");
        Make("Dishrack", 3f, 1f, 0f, tag: "Dishrack");

        GameObject cupboard = Make("Cupboard", -2f, 1f, -2f);
        GameObject hinge = Make("Hinge", -2f, 1f, -2f, cupboard);
        hinge.AddComponent<Animator>();
        cupboard.AddComponent<cupboardHandler>().cupboardHinge = hinge;
        // The door hangs under the Hinge, which hangs under the Cupboard. The hinge's Animator
        // goes to cupboardHandler, and the door's Animation clips go to openOnClick.
        GameObject door = Make("CupboardDoor", -2f, 1f, -1.8f, hinge);
        door.AddComponent<Animation>();
        openOnClick doorClips = door.AddComponent<openOnClick>();
        doorClips.cupboardOpen = new AnimationClip { name = "cupboardOpen" };
        doorClips.cupboardClose = new AnimationClip { name = "cupboardClose" };

        GameObject lightSwitch = Make("Switch", -2f, 1.5f, 0f);
        lightHandler switchHandler = lightSwitch.AddComponent<lightHandler>();
        switchHandler.actualSwitch = Make("SwitchPlate", -2f, 1.5f, 0f, lightSwitch);
        switchHandler.actualSwitch.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        switchHandler.lightSource = Make("Light", 0f, 3f, 0f, lightSwitch);

        GameObject picture = Make("Picture", 0f, 2f, 7f);
        picture.transform.rotation = Quaternion.Euler(0f, -180f, 75f);
        picture.AddComponent<MeshRenderer>().material = Blank("picture");
        picture.AddComponent<pictureHandler>().highlightTexture = Blank("highlight");
        Make("Floor", tag: "floor").AddComponent<Collider>();
        GameObject intro = Make("Intro");
        intro.AddComponent<Animator>();
        intro.AddComponent<introHandler>();

        GameObject pause = Make("PauseMenu");
        pause.AddComponent<Canvas>();
        pauseMenu pausing = pause.AddComponent<pauseMenu>();
        pausing.pauseMenuUI = Make("PausePanel", parent: pause);
        // Each pause button is wired straight to a pauseMenu method, so "press Resume" calls
        // pausing.Resume.
        MakeButton("Resume", pausing.pauseMenuUI, pausing.Resume);
        MakeButton("OptionsButton", pausing.pauseMenuUI, pausing.Options);
        MakeButton("MenuButton", pausing.pauseMenuUI, pausing.Menu);
        MakeButton("QuitButton", pausing.pauseMenuUI, pausing.QuitGame);
        // The Game scene gets its own options screen, returning to the pause canvas and using the
        // player's camera rather than the menu's.
        pausing.optionsMenu = MakeOptions(pause, view);
    }

    static GameObject MakeImage(string name, GameObject parent, Sprite sprite)
    {
        GameObject made = Make(name, parent: parent);
        made.AddComponent<Image>().sprite = sprite;
        return made;
    }

    static mouseOver MakeItem(string name, float x, float y, float z, bool trash)
    {
        GameObject made = Make(name, x, y, z);
        made.AddComponent<MeshRenderer>().material = Blank(trash ? "trash" : "dirty");
        mouseOver item = made.AddComponent<mouseOver>();
        item.objectName = name;
        item.trash = trash;
        item.outlineTexture = Blank("outline");
        return item;
    }

    static void MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        Make(name, parent: parent).AddComponent<Button>().onClick.AddListener(onClick);
    }

    static void BuildScoreboard()
    {
        GameObject board = Make("Scoreboard");
        scoreboard figures = board.AddComponent<scoreboard>();
        board.AddComponent<exitHandler>();
        figures.dishesScore = MakeText("DishesScore", board).gameObject;
        figures.dishesTotal = MakeText("DishesTotal", board).gameObject;
        figures.trashScore = MakeText("TrashScore", board).gameObject;
        figures.trashTotal = MakeText("TrashTotal", board).gameObject;
        // Only the pictures line starts with text; the other four start empty.
        figures.picturesScore = MakeText("PicturesScore", board, "Pictures Straightened       0 / 1").gameObject;
    }

    static void BuildWheel()
    {
        GameObject wheel = Make("Wheel");
        wheel.AddComponent<Rigidbody>();
        // The controller, Rigidbody and renderer all sit on the one Wheel object.
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 10f;
        controller.motionVectorRenderer = wheel.AddComponent<MeshRenderer>();
        controller.motionVectorRenderer.material = Blank("wheel");
    }
}

/// <summary>
/// Stands in for the cane's animator controller, an engine asset: while isMoving is true it plays
/// walkCycle_cane1 and walkCycle_cane2 in turn, half a second each, and idle otherwise.
/// </summary>
public class CaneAnimation : MonoBehaviour
{
    /// <summary>
    /// Scaled seconds spent moving since isMoving last became true; it is reset to 0 whenever it is
    /// false.
    /// </summary>
    float walked;

    void Update()
    {
        // Fetched every frame, so this needs an Animator on the same object; BuildGame adds it
        // before this component.
        Animator animator = GetComponent<Animator>();
        if (!animator.GetBool("isMoving"))
        {
            walked = 0f;
            animator.Play("idle");
            return;
        }
        // Play comes before the increment, so the first moving frame plays walkCycle_cane1. At
        // time scale 1, walked rises 0.02 a frame, so each clip lasts about 25 frames. At time
        // scale 0, walked stops and the clip stays.
        animator.Play((int)(walked / 0.5f) % 2 == 0 ? "walkCycle_cane1" : "walkCycle_cane2");
        walked += Time.deltaTime;
    }
}
