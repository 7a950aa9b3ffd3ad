// The example: it does the host's part for the game's scripts (src/) on the engine stand-in (stubs/UnityEngine).
// It builds the scenes "Load" and "Inside" in code, turns the commands typed on stdin into the player's input,
// and prints after each what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scripts from stdin. Main calls Setup, which registers one builder per scene with
/// Host, then starts "Load" and reads commands until Host reports a quit or input ends. Inside
/// builds the objects of "Inside" by name, then Wire fills each script's unset public references.
/// Run turns one command into a few Host.Frame calls through F, which keeps the last pointer
/// position in mx and my for commands that give none. State reads the scripts' fields back into one
/// line.
/// </summary>
public static class Game
{
    /// <summary>
    /// Stage names in door order: the n-th stage object is "Stage" + Stages[n-1] and holds Door n,
    /// so index 17, "Rain", goes with Door18.
    /// </summary>
    static readonly string[] Stages = { "Tutorial", "Bridge", "Depth", "City", "Company", "LifeTrick", "War", "Ideology", "Democracy", "Free", "Cemetery", "Tower", "Pyramid", "YinYang", "Fractal", "Music", "Trash", "Rain", "LastLeaf", "InvisibleLove", "Broken", "Creation", "Rocked", "Horizon", "I", "Nature", "Key", "Last" };
    /// <summary>
    /// Names of the music objects; each gets an AudioSource, and State lists, joined by +, those
    /// that are playing.
    /// </summary>
    static readonly string[] Tracks = { "start", "society", "war", "vision", "mystery", "music", "nature", "love", "woe", "puzzle", "creation", "hope", "title" };

    // References whose field name is not the name of the object they point at ("Class.field" or "field").
    static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>
    {
        ["Mtransform"] = "MCamera", ["Pcamera"] = "MCamera", ["Ltransform"] = "Directional Light", ["Ocamera2"] = "Ocamera",
        ["lookTarget"] = "LookTarget", ["BackKey"] = "BackButton", ["HintT"] = "HintText", ["Tutorial.tw"] = "tutorial", ["StageStart.tw"] = "StartText",
        ["StageClearP.tw"] = "Cleartext", ["StageClearO.tw"] = "Cleartext", ["Hint.tw"] = "HintText",
        ["StageClearP.Shutter"] = "ShutterP", ["StageClearO.Shutter"] = "ShutterO", ["Creative.stagestart"] = "Door22",
        ["Puzzle1"] = "MovePuzzle1", ["Puzzle2"] = "MovePuzzle2", ["Puzzle3"] = "MovePuzzle3", ["Puzzle4"] = "MovePuzzle4",
        ["Puzzle5"] = "MovePuzzle5", ["Puzzle6"] = "MovePuzzle6", ["Puzzle7"] = "MovePuzzle7",
    };

    /// <summary>
    /// Last pointer position passed to F; wait, scroll and key reuse it so they leave the pointer
    /// where it was. It starts at 350,200, the default point of click, drag and tap.
    /// </summary>
    static float mx = 350, my = 200;

    public static void Main()
    {
        Setup("save");
        Host.Start("Load");
        // The state is printed once before any input, then once per non-blank command; blank lines
        // print nothing.
        Console.WriteLine(State());
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            if (line.Trim() != "") Console.WriteLine(Run(line));
    }

    public static void Setup(string saveFolder)
    {
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Host.Register("Load", () => O("SceneChange").AddComponent<SceneChange>());
        Host.Register("Inside", Inside);
    }

    static GameObject O(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        // The parent is set before the position, so x, y and z are world coordinates: the parent
        // setter keeps the world position, and the position setter then subtracts the parent's.
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    static T A<T>(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) where T : Component, new() =>
        O(name, x, y, z, parent).AddComponent<T>();

    /// <summary>
    /// Finds a script class by its full name in the assembly of the game's scripts, for numbered
    /// classes such as ArrowX1 or Rocked3; an unknown name gives null.
    /// </summary>
    static Type Script(string name) => typeof(DataSave).Assembly.GetType(name);

    static void Typewriter(string name, string[] strings)
    {
        GameObject o = O(name);
        // The Text starts out showing the first string, so strings needs at least one entry or
        // this throws; with LaunchOnStart off, the typewriter does not launch itself on start.
        o.AddComponent<Text>().text = strings[0];
        TW_MultiStrings_Regular tw = o.AddComponent<TW_MultiStrings_Regular>();
        tw.MultiStrings = strings;
        tw.LaunchOnStart = false;
    }

    static void Inside()
    {
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "texts.txt"));
        // Each line of texts.txt is a one-letter group, a space and the text; Substring(2) drops
        // both, so "H Try again" reaches HintText as "Try again".
        string[] Strings(string group) => lines.Where(l => l.StartsWith(group + " ")).Select(l => l.Substring(2)).ToArray();
        Typewriter("tutorial", Strings("T"));
        Typewriter("StartText", Strings("S"));
        Typewriter("Cleartext", Strings("C"));
        Typewriter("HintText", Strings("H"));
        O("HintBG");
        A<Text>("MusicBox");
        A<Image>("Screen");
        // Flesh, EndText and End start fully transparent; State skips any text with alpha 0, so
        // End's message only shows once a script raises its alpha.
        A<Image>("Flesh").color = new Color(1, 1, 1, 0);
        A<Image>("EndText").color = new Color(0, 0, 0, 0);
        Text end = A<Text>("End");
        end.text = "Press Escape again to quit.";
        end.color = new Color(1, 1, 1, 0);
        foreach (string track in Tracks) A<AudioSource>(track);
        A<AudioSource>("ShutterP");
        A<AudioSource>("ShutterO");

        // The main camera sits 50 up, pitched 90 degrees to look straight down. Collider,
        // CameraMoving and StageClearP share this one object, so references to any of them resolve
        // here.
        GameObject camera = O("MCamera", 0, 50, 0);
        camera.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<Collider>();
        camera.AddComponent<CameraMoving>();
        camera.AddComponent<StageClearP>();
        // Starts inactive; State reports this camera's position and angles instead of the main
        // camera's once CameraSwitching.Switched is set.
        GameObject ocamera = O("Ocamera", active: false);
        ocamera.AddComponent<Camera>();
        ocamera.AddComponent<CameraMovingO>();
        ocamera.AddComponent<StageClearO>();
        O("Directional Light").transform.rotation = Quaternion.Euler(120, 0, 0);
        O("ICamera", 0, 50, 0, camera, false);
        O("ICameraDM", active: false);
        A<LookTarget>("LookTarget", 0, 91, 0, O("LookTargetParent", 0, 90, 0));

        // Each of these scripts gets its own object named after its class, which Wire matches
        // against fields of the same name.
        foreach (Type script in new[] { typeof(PhaseChecking), typeof(Tutorial), typeof(GameStart), typeof(MoveToSS), typeof(MoveToSound),
            typeof(MoveBack), typeof(MusicBoxScreen), typeof(MusicNumberUp), typeof(MusicNumberDown), typeof(StageSelect), typeof(CameraSwitching),
            typeof(Invisible), typeof(EndGame), typeof(Hint), typeof(ClearButton), typeof(BackButton), typeof(MedalAttacher), typeof(SICamera),
            typeof(RollBack), typeof(RP1), typeof(PuzzleManage) })
            O(script.Name).AddComponent(script);
        // State prints StageHave as the have= digits.
        DataSave datasave = A<DataSave>("DataSave");
        datasave.StageHave[0] = 1;
        A<BGMSetting>("BGMSetting", 0, 19, 36.5f).BGMvol = 0.5f;
        A<SESetting>("SESetting", 0, 6, 36.5f).SEvol = 0.5f;
        // Prefabs is inactive, so the Medal templates under it are inactive in the hierarchy; the
        // clones that Instantiate names with "(Clone)" are what State's medals= reads.
        GameObject prefabs = O("Prefabs", active: false);
        O("Medal", parent: prefabs);
        O("Medal_Silver", parent: prefabs);
        A<Magnifier>("Magnifier", -500, 0, 0);
        O("Gauge", active: false);
        O("ForInvisible");
        A<Mirror>("Mirror").gameObject.AddComponent<ReflectionProbe>();
        Collider bottom = A<Collider>("Bottom", 0, 500, 0);
        bottom.isTrigger = true;
        bottom.size = new Vector3(100, 2, 100);
        bottom.gameObject.AddComponent<Bottom>();
        GameObject arrow = O("Arrow", 0, 300, 0);
        arrow.AddComponent<ArrowActive>();
        foreach (string name in new[] { "ArrowX1", "ArrowX2", "ArrowY1", "ArrowY2", "ArrowZ1", "ArrowZ2" })
            O(name, 0, 300, 0, arrow).AddComponent(Script(name));
        // 28 icons in 4 rows of 7: n / 7 picks the row and n % 7 the column, each stepping down by
        // 1.1, in y and z respectively; n = 8 gives Icon9 at y 3.25, z 2.15.
        for (int n = 0; n < 28; n++)
            A<IconAppear>("Icon" + (n + 1), -27.33f, 4.35f - 1.1f * (n / 7), 3.25f - 1.1f * (n % 7));

        for (int n = 1; n <= 28; n++)
        {
            // Stages start inactive, each with Door n 40 up; the pieces below hang off the stage
            // or the door by number: 18 Rain, 22 Creation, 23 Rocked, 24 Horizon, 25 I, 26 Nature,
            // 27 Key.
            GameObject stage = O("Stage" + Stages[n - 1], active: false);
            GameObject door = O("Door" + n, 0, 40, 0, stage);
            door.AddComponent<StageStart>();
            if (n == 18) A<Renderer>("Rain", 0, 0, 0, stage).gameObject.AddComponent<Rain>();
            if (n == 24) A<Renderer>("Horizon", 0, 0, 0, stage).gameObject.AddComponent<Horizon>();
            if (n == 25) O("viewpoint", 0, 15, 0, stage);
            if (n == 26)
            {
                Collider nature = A<Collider>("Nature", 0, 101, -30, stage);
                nature.isTrigger = true;
                nature.size = new Vector3(16, 16, 16);
                nature.gameObject.AddComponent<Nature>();
            }
            // 27 cubes in a 3 by 3 by 3 grid, 15 apart, from y 40 up; the name adds 91 to the grid
            // y instead, so Cube-15,91,-15 stands at -15,40,-15.
            if (n == 22)
                for (int x = -15; x <= 15; x += 15)
                    for (int y = 0; y <= 30; y += 15)
                        for (int z = -15; z <= 15; z += 15)
                            A<Creative>($"Cube{x},{y + 91},{z}", x, y + 40, z, door);
            if (n == 23)
                for (int r = 1; r <= 27; r++)
                {
                    GameObject rock = O("Rocked" + r, 0, 40, 0, door);
                    rock.tag = "Rocked";
                    rock.AddComponent<Rigidbody>().useGravity = false;
                    rock.AddComponent<Collider>();
                    // (r + 4) / 5 puts rocks 1 to 5 on Rocked1, 6 to 10 on Rocked2 and so on; the
                    // cap of 6 puts rocks 26 and 27 on Rocked6.
                    rock.AddComponent(Script("Rocked" + Math.Min(6, (r + 4) / 5)));
                }
            if (n == 27)
                for (int p = 1; p <= 7; p++)
                {
                    GameObject block = O("MovePuzzle" + p, 0, 40, 0, door);
                    block.AddComponent(Script("MovePuzzle" + p));
                    // This is the only Light built here, so State's light= reads it.
                    if (p == 7) A<Light>("Light", 0, 40, 0, block).intensity = 0;
                }
        }
        // Wiring runs last, once every object and component exists, since it looks them up by name
        // and by type.
        Wire();
    }

    // Each public reference of each script, as the editor would have set it: the object named as the field
    // (or its alias) that has a component of the field's type, else the only such component in the scene.
    static void Wire()
    {
        // Names can repeat, so all objects of a name are kept and the first one with the wanted
        // component wins.
        ILookup<string, GameObject> named = Host.Objects.ToLookup(o => o.name);
        // A GameObject field takes the object itself; any other field takes the first component
        // assignable to its type, so a Transform field also accepts a RectTransform.
        object Get(GameObject o, Type type) => type == typeof(GameObject) ? o : o.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        foreach (MonoBehaviour b in Host.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
            foreach (FieldInfo f in b.GetType().GetFields())
            {
                // Fields already set are left alone, as are fields holding neither a component nor
                // a GameObject.
                if (f.GetValue(b) != null || !(typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GameObject))) continue;
                // A class-qualified alias wins over a plain one, which wins over the field's own
                // name: StageClearP.tw goes to Cleartext, Hint.tw to HintText.
                string name = Aliases.GetValueOrDefault(b.GetType().Name + "." + f.Name) ?? Aliases.GetValueOrDefault(f.Name) ?? f.Name;
                object value = named[name].Select(o => Get(o, f.FieldType)).FirstOrDefault(v => v != null);
                if (value == null)
                {
                    // The fallback counts inactive objects too; with zero or several candidates
                    // the field stays null and is reported on stderr.
                    List<object> all = Host.Objects.Select(o => Get(o, f.FieldType)).Where(v => v != null).ToList();
                    if (all.Count == 1) value = all[0];
                }
                if (value == null) Console.Error.WriteLine($"unwired: {b.GetType().Name}.{f.Name}");
                f.SetValue(b, value);
            }
    }

    static void F(float x, float y, GameObject over = null, float wheel = 0, params KeyCode[] keys)
    {
        mx = x;
        my = y;
        Host.Frame(x, y, over, wheel, keys);
    }

    // Runs one command of the example's input and returns the state line.
    public static string Run(string command)
    {
        string[] a = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Reads argument i as an invariant-culture float, or returns the default when it is
        // missing; a non-number makes float.Parse throw.
        float N(int i, float otherwise) => a.Length > i ? float.Parse(a[i], CultureInfo.InvariantCulture) : otherwise;
        GameObject target = a.Length > 1 ? Host.Find(a[1]) : null;
        switch (a[0])
        {
            case "wait":
                // Seconds become frames at 60 per second, so wait 1.5 runs 90 frames, stopping
                // early once a quit is requested.
                for (int i = (int)Math.Round(N(1, 0) * 60); i > 0 && !Host.QuitRequested; i--) F(mx, my);
                break;
            case "click":
                // click Name x y x2 y2 presses over the object at x,y (default 350,200), then
                // releases at x2,y2, which default to the press point.
                F(N(2, 350), N(3, 200), target, 0, KeyCode.Mouse0);
                F(N(4, N(2, 350)), N(5, N(3, 200)), target);
                break;
            case "drag":
                // Press at 350,200, move while held to the given x, then release there; y stays
                // 200.
                F(350, 200, target, 0, KeyCode.Mouse0);
                F(N(2, 350), 200, target, 0, KeyCode.Mouse0);
                F(N(2, 350), 200, target);
                break;
            case "tap":
                F(350, 200, null, 0, KeyCode.Mouse0);
                F(350, 200);
                break;
            case "button":
                F(650, 40, null, 0, KeyCode.Mouse0);
                // The target's behaviours get their public parameterless click method, matched
                // ignoring case, called directly between press and release, but only while the
                // target is active in the hierarchy.
                if (target != null && target.activeInHierarchy)
                    foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
                        b.GetType().GetMethod("click", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.Invoke(b, null);
                F(650, 40);
                break;
            case "orbit":
                // The right button is held while the pointer steps at most 20 per axis per frame
                // toward the offset; orbit 50 -10 moves x through 370, 390 and 400 while y reaches
                // 190 in the first step.
                float x = 350, y = 200, tx = x + N(1, 0), ty = y + N(2, 0);
                F(x, y, null, 0, KeyCode.Mouse1);
                while (x != tx || y != ty)
                {
                    x += Mathf.Clamp(tx - x, -20, 20);
                    y += Mathf.Clamp(ty - y, -20, 20);
                    F(x, y, null, 0, KeyCode.Mouse1);
                }
                F(x, y);
                break;
            case "zoom":
                F(40, N(1, 200), null, 0, KeyCode.Mouse1);
                F(40, N(1, 200));
                break;
            case "scroll":
                // One frame per wheel unit at 0.1 each, the sign giving direction: scroll -3 sends
                // three frames of -0.1, and 2.5 also gives three frames.
                for (int i = 0; i < Math.Abs(N(1, 0)); i++) F(mx, my, null, Math.Sign(N(1, 0)) * 0.1f);
                break;
            case "key":
                // A digit maps to its character code, so key 1 is Alpha1; any other word maps to a
                // KeyCode by name, ignoring case.
                F(mx, my, null, 0, Input.Key(a[1]));
                F(mx, my);
                break;
            default:
                return "unknown command: " + command;
        }
        return State();
    }

    /// <summary>
    /// Returns the first component of type T in creation order, inactive objects included.
    /// </summary>
    static T Find<T>() => Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// Adding 0 turns -0 into 0; at most three decimals, so 1.23456 prints 1.235 and 2 prints 2.
    /// </summary>
    static string V(float v) => (v + 0f).ToString("0.###", CultureInfo.InvariantCulture);

    // What the player would see: one line of key=value fields.
    public static string State()
    {
        string line = $"t={Host.Now.ToString("0.00", CultureInfo.InvariantCulture)} scene={UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}";
        PhaseChecking phase = Find<PhaseChecking>();
        // Until Inside builds PhaseChecking, the line holds only time and scene.
        if (phase == null) return line;
        StageSelect select = Find<StageSelect>();
        DataSave save = Find<DataSave>();
        CameraSwitching switching = Find<CameraSwitching>();
        CameraMoving moving = Find<CameraMoving>();
        CameraMovingO movingo = Find<CameraMovingO>();
        Camera ocamera = movingo.GetComponent<Camera>();
        Vector3 cam = (switching.Switched ? ocamera.transform : moving.transform).position;
        // Visible texts only: on an object active in the hierarchy, not blank and with alpha above
        // 0.
        string texts = string.Join(" | ", Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>())
            .Where(t => t != null && t.text.Trim() != "" && t.color.a > 0).Select(t => t.text.TrimEnd()));
        // Each clone gives G or S and the icon its position falls on, 7 per row plus the column
        // plus 1; at Icon9's spot (y 3.25, z 2.15) that is 7 + 1 + 1 = 9.
        string medals = string.Join(",", Host.Objects.Where(o => o.name.StartsWith("Medal")).Where(o => o.name.EndsWith("(Clone)")).Select(o =>
            (o.name.Contains("Silver") ? "S" : "G") + (7 * Math.Round((4.68 - o.transform.position.y) / 1.1) + Math.Round((3.6 - o.transform.position.z) / 1.1) + 1)));
        // H and V come from the camera in use, but D always comes from the main camera and size
        // always from Ocamera.
        line += $" phase={V(phase.Phase)} stage={select.StageNum} cam={V(cam.x)},{V(cam.y)},{V(cam.z)}"
            + (switching.Switched ? $" H={V(movingo.HorizontalAngle)} V={V(movingo.VerticalAngle)}" : $" H={V(moving.HorizontalAngle)} V={V(moving.VerticalAngle)}")
            + $" D={V(moving.CDistance)} size={V(ocamera.orthographicSize)} text=\"{texts}\""
            + $" music={string.Join("+", Tracks.Where(t => Host.Find(t).GetComponent<AudioSource>().isPlaying))}"
            + $" bgm={V(Find<BGMSetting>().BGMvol)} se={V(Find<SESetting>().SEvol)}"
            + $" have={string.Concat(save.StageHave)} clear={string.Join(",", save.StageClear.Select(V))} medals={medals}";
        StageClearP clearp = Find<StageClearP>();
        if (Host.Find("StageCreation").activeInHierarchy || clearp.Ready != 0) line += $" ready={clearp.Ready}";
        if (Host.Find("StageRocked").activeInHierarchy)
            line += $" rocks={Host.Objects.Count(o => o.tag == "Rocked" && o.activeSelf)} rocked={clearp.Rocked}";
        if (Host.Find("StageI").activeInHierarchy) line += $" icam={V(Find<SICamera>().phase)}";
        PuzzleManage puzzle = Find<PuzzleManage>();
        // Counts how many of the seven blocks report Locked.
        if (Host.Find("StageKey").activeInHierarchy)
            line += $" locked={new[] { puzzle.mp1.Locked, puzzle.mp2.Locked, puzzle.mp3.Locked, puzzle.mp4.Locked, puzzle.mp5.Locked, puzzle.mp6.Locked, puzzle.mp7.Locked }.Count(l => l)} light={V(Find<Light>().intensity)}";
        return line;
    }
}
