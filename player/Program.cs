// The start: does the engine's part and no more. It registers the game's scenes, with the objects
// and the fields that a scene would set, plays frames, turns typed lines into taps and clicks, and
// prints what is on screen. Missing art is blank: plain sprites and clips with names only.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part from standard input. The scene lives in Engine.roots plus the two fields
/// below, and only BuildMain sets those fields.
/// </summary>
public static class Program
{
    /// <summary>
    /// This is null until the main scene is built, so during the splash every click reports the
    /// name as not clickable.
    /// </summary>
    static GameObject canvas;
    /// <summary>
    /// The hidden changelan root, which the lang command uses, so that command needs the main scene
    /// to have been built.
    /// </summary>
    static GameObject language;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        // Once input ends, the scene is printed one more time, so a script that ends with frames
        // still shows the result.
        Command("show");
    }

    /// <summary>
    /// Registers the splash scene and "main" on a 1080 x 1920 screen, and builds the splash.
    /// </summary>
    public static void Start()
    {
        // The screen size feeds Camera.pixelsPerUnit and the mapping between screen and world.
        // Taps and the radii printed by Show are in these pixels.
        Screen.width = 1080;
        Screen.height = 1920;
        Input.touches.Clear();
        // The splash has one root holding the change script. Main is only registered here. It is
        // built when something loads it, for example SceneManager.LoadScene, whose request Frame
        // carries out after the frame that made it.
        Engine.scenes["splash"] = () => Add(null, "splash").AddComponent<change>();
        Engine.scenes["main"] = BuildMain;
        // The splash is built at once, outside any frame, and its scripts wake on the first frame
        // played.
        Engine.Load("splash");
    }

    /// <summary>
    /// tap X Y, click NAME, frames N, lang ID or show.
    /// </summary>
    public static void Command(string line)
    {
        // Extra spaces are ignored, and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "tap":
                // Frame clears the touches after every frame, so only the next frame's scripts see
                // a tap. X and Y are screen pixels, with y counted from the bottom.
                Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) });
                break;
            case "click":
                // Only the canvas's direct children are searched. A hidden one, such as restart,
                // wait or stop at first, is refused. The Button's listeners run at once, outside
                // any frame.
                Transform button = canvas == null ? null : canvas.transform.Find(words[1]);
                if (button == null || !button.gameObject.activeInHierarchy)
                {
                    Console.WriteLine(words[1] + " can't be clicked");
                    break;
                }
                button.GetComponent<Button>().onClick.Invoke();
                break;
            case "frames":
                // If a frame loads another scene, the remaining frames play on that scene.
                for (int i = 0; i < int.Parse(words[1]); i++)
                {
                    Engine.Frame();
                }
                break;
            case "lang":
                // Play neither wakes nor starts hidden objects, so changelan sees the new lang on
                // the next frame played.
                language.GetComponent<changelan>().lang = int.Parse(words[1]);
                language.SetActive(true);
                break;
            case "show":
                foreach (GameObject root in Engine.roots)
                {
                    Show(root, "");
                }
                // These are the labels drawn by OnGUI in the last frame, because Frame clears the
                // list before drawing.
                foreach (string label in GUI.drawn)
                {
                    Console.WriteLine("log " + label);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Show(GameObject g, string indent)
    {
        // Only the object's own flag is checked, and returning here also leaves out its whole
        // subtree.
        if (!g.activeSelf)
        {
            return;
        }
        string line = indent + g.name;
        Text text = g.GetComponent<Text>();
        Slider slider = g.GetComponent<Slider>();
        circlefly circle = g.GetComponent<circlefly>();
        flycontrol fly = g.GetComponent<flycontrol>();
        if (text != null)
        {
            line += " \"" + text.text + "\"";
        }
        if (slider != null)
        {
            line += " value " + slider.value.ToString("F2");
        }
        if (circle != null)
        {
            // Worked example: the ilocal sprite is 0.36 units tall at scale 1 and the camera size
            // is 50. That makes pixelsPerUnit 1920 / 100 = 19.2 and the radius 0.18 × 19.2 ≈ 3.46,
            // printed as 3px.
            float radius = g.GetComponent<Renderer>().bounds.size.y / 2 * Camera.main.pixelsPerUnit;
            line += " curvalue " + circle.curvalue + " radius " + radius.ToString("F0") + "px";
        }
        if (fly != null)
        {
            // The position is printed with one decimal place, through Vector3.ToString.
            line += " type " + fly.type + " snum " + fly.snum + " at " + g.transform.position;
        }
        Console.WriteLine(line);
        foreach (Transform child in g.transform.children)
        {
            Show(child.gameObject, indent + "  ");
        }
    }

    // The game's data files, copied beside the program from src/.
    static TextAsset Data(string file)
    {
        // A missing file throws FileNotFoundException, and that stops BuildMain.
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));
    }

    /// <summary>
    /// An object with no parent becomes a root, which Frame walks. A child is reached only through
    /// its parent. An object added hidden gets no Awake, Start or Update until it is shown.
    /// </summary>
    static GameObject Add(GameObject parent, string name, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        if (parent == null)
        {
            Engine.roots.Add(g);
        }
        else
        {
            g.transform.SetParent(parent.transform, false);
        }
        return g;
    }

    /// <summary>
    /// The game's scene: a camera, the canvas with the buttons, labels and bars, the match, the
    /// sound, the ads, the texts and the debug log. The three prefabs stay out of the scene.
    /// </summary>
    static void BuildMain()
    {
        // The roots are added in this order, and within each phase Frame runs the scripts in this
        // order.
        GameObject camera = Add(null, "Main Camera");
        // With orthographicSize 50 on a screen 1920 pixels high, one world unit is 19.2 pixels,
        // and the camera's position maps to the screen centre (540, 960).
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 50;
        canvas = Add(null, "Canvas");
        GameObject game = Add(null, "game");
        GameObject voice = Add(null, "voice");
        GameObject ads = Add(null, "ads");
        ads.AddComponent<showads>();

        GameObject start = Add(canvas, "start");
        GameObject restartbutton = Add(canvas, "restart", false);
        GameObject share = Add(canvas, "share");
        GameObject wait = Add(canvas, "wait", false);
        GameObject stop = Add(canvas, "stop", false);
        GameObject middle = Add(canvas, "middle");
        Add(canvas, "leftwinloss").AddComponent<Text>();
        Add(canvas, "rightwinloss").AddComponent<Text>();
        foreach (string name in new[] { "Sliderleft", "Sliderright" })
        {
            GameObject bar = Add(canvas, name);
            bar.AddComponent<Slider>();
            bar.AddComponent<pressblood>();
        }

        // The start button's press script gets the hidden wait object. When waiteffect's countdown
        // reaches zero, it hides wait and calls Setstart or Setrestart on the game's playcontr
        // through igame.
        press pressstart = start.AddComponent<press>();
        pressstart.ibutton = start.AddComponent<Button>();
        pressstart.wait = wait;
        wait.AddComponent<Text>();
        wait.AddComponent<waiteffect>().igame = game;

        Add(share, "Text").AddComponent<Text>().text = "share";
        sharefacebook sharebutton = share.AddComponent<sharefacebook>();
        sharebutton.ibutton = share.AddComponent<Button>();
        sharebutton.ishare = share;
        playnum plays = share.AddComponent<playnum>();
        plays.startnum = 3;
        plays.jfilename = "";

        Add(restartbutton, "Text").AddComponent<Text>();
        Add(restartbutton, "Image").AddComponent<Image>();
        restart again = restartbutton.AddComponent<restart>();
        again.ibutton = restartbutton.AddComponent<Button>();
        again.ishare = share;
        again.ishareobj = share;
        again.iobj = ads;
        again.wait = wait;
        again.icavas = canvas;
        again.finnum = 3;

        playcontr match = game.AddComponent<playcontr>();
        match.icavas = canvas.AddComponent<Canvas>();
        match.flyingobj = new List<GameObject>();
        match.pointobj = new List<GameObject>();
        match.localobj = new List<GameObject>();
        match.middle = middle;
        match.stop = stop;
        match.ibigobj = voice;
        // ifly, ilocal and ipoint are made with new GameObject rather than Add, so they are not
        // roots: no frame runs them and show does not print them. Instantiate clones them and
        // copies each component member by member, so values set here, such as curvalue 10000 and
        // speed 10, carry into every copy.
        match.ifly = new GameObject("ifly");
        match.ifly.AddComponent<flycontrol>();
        Add(match.ifly, "imageback").AddComponent<Image>();
        Add(match.ifly, "imagepic").AddComponent<Image>();
        Add(match.ifly, "text").AddComponent<Text>();
        match.ilocal = new GameObject("ilocal");
        match.ilocal.AddComponent<SpriteRenderer>().sprite = new Sprite { size = new Vector2(0.36f, 0.36f) };
        match.ilocal.AddComponent<circlefly>().curvalue = 10000;
        match.ipoint = new GameObject("ipoint");
        pointcontrol point = match.ipoint.AddComponent<pointcontrol>();
        point.speed = 10;
        point.fromcolor = Color.white;
        Add(match.ipoint, "Image").AddComponent<Image>();

        voice.AddComponent<AudioSource>();
        // PlaySting(n) plays clips[n - 1], so tap1 belongs to player 1 and tap2 to player 2.
        voice.AddComponent<voicepress>().clips = new[] { new AudioClip { name = "tap1" }, new AudioClip { name = "tap2" } };

        MultiLanguageCtrlUI texts = Add(null, "multilanguage").AddComponent<MultiLanguageCtrlUI>();
        texts.statementXml = Data("statement.xml");
        texts.textureXml = Data("texture.xml");
        texts.spriteXml = Data("sprite.xml");
        // The table is indexed by SystemLanguage value: English is 10 and ChineseSimplified is 40,
        // the same numbers used as lan_id in the XML.
        texts.supportLanguageTable[(int)SystemLanguage.English] = true;
        texts.supportLanguageTable[(int)SystemLanguage.ChineseSimplified] = true;
        GameObject label = Add(canvas, "label");
        label.AddComponent<Text>();
        label.AddComponent<getstring>().statementId = 1;
        // It is added hidden, and only the lang command shows it.
        language = Add(null, "changelan", false);
        language.AddComponent<changelan>();
        Add(null, "debug").AddComponent<MyDebug>();
    }
}
