// The start: it does the host's part and no more. Each level is the code that creates the objects
// its scene file would hold (the scene files are not written), with the fields the scene would set;
// the art is a blank placeholder.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Registers every level before the lookup, since the level table starts empty. It plays the
    /// first argument or Scene01, returning 1 for an unknown name and 0 once play ends.
    /// </summary>
    static int Main(string[] args)
    {
        Register();
        string level = args.Length > 0 ? args[0] : "Scene01";
        // Checked here because Player.Load only prints a message for an unknown level, and Play
        // would then step an empty world until Application.Quit, which nothing in it would call.
        if (!Player.levels.ContainsKey(level))
        {
            System.Console.Error.WriteLine("Unknown level: " + level + " (levels: " + string.Join(", ", Player.levels.Keys) + ")");
            return 1;
        }
        Player.Play(level);
        return 0;
    }

    /// <summary>
    /// Each entry is the action Player.Load runs to build that level; since entries are set by key,
    /// a second call only replaces the same entries.
    /// </summary>
    public static void Register()
    {
        Player.levels["Scene01"] = Scene01;
        Player.levels["Scene02"] = Scene02;
        Player.levels["Scene05"] = Scene05;
        Player.levels["Scene06"] = Scene06;
        Player.levels["Scene07"] = Scene07;
        Player.levels["Scene08"] = () => new GameObject("Scene08Controller").AddComponent<Scene08Controller>();
        Player.levels["Screen"] = Screen;
    }

    static void Scene01()
    {
        MainCamera(0, 2, -10);
        Music();
        Make("Groupname", 0, 2, 10).AddComponent<IntroTextMove>();
        Make("Nightscape", 0, 0, 10);
        // The end point is given by name, and SternschnuppeEnde is made further down; no object
        // here gets Awake or Start before the next Player.Step, by which time the whole level
        // exists.
        Sternschnuppe_move star = Make("Sternschnuppe", -20, 15, 30).AddComponent<Sternschnuppe_move>();
        star.endpoint = "SternschnuppeEnde";
        star.duration = 2;
        star.startTime = 5;
        Make("SternschnuppeEnde", 20, 5, 30);
        Make("Auto", -60, 0, 20).AddComponent<BrumBrumScene01>();
        Make("EndPoint", 60, 0, 20);
        Make("CarLight1", -60, 1, 19).AddComponent<LightShafts>();
        Make("CarLight2", -60, 1, 21).AddComponent<LightShafts>();
        // Turned a quarter about up, so that the swing about the x axis shows in eulerAngles.z.
        GameObject upperArm = Make("oberarm", 2, 1, 5);
        upperArm.transform.rotation = Quaternion.AngleAxis(270, Vector3.up);
        upperArm.AddComponent<PaulasOberarm>();
        // Each pivot sits one unit below its arm: the upper arm is at y 1 over its pivot at y 0,
        // and the lower arm is at y 2 over its pivot at y 1, which is the upper arm's own
        // position.
        Make("OArmRotateAroundME", 2, 0, 5);
        GameObject lowerArm = Make("unterarm", 2, 2, 5);
        lowerArm.transform.rotation = Quaternion.AngleAxis(270, Vector3.up);
        lowerArm.AddComponent<PaulasUnterarm>();
        Make("UArmRotateAroundME", 2, 1, 5);
        Make("BubbleSpawner", 2, 2, 5).AddComponent<ParticleSystem>();
        // Made last, and Player sends messages in the order objects were made, so in the same
        // frame the controller's Awake, Start and Update each come after those of every object
        // above.
        new GameObject("Scene01Controller").AddComponent<Scene01Controller>();
    }

    static void Scene02()
    {
        Music();
        GameObject focus = Make("BubbleFocus", 0, 0, 10);
        focus.AddComponent<Rigidbody>();
        focus.AddComponent<BubbleFocusMovement>();
        MainCamera(0, 0, -10).AddComponent<CameraOrbit>().pivotObject = focus;
        // The cubemap is taken from the focus object's transform, the same object the main camera
        // orbits; the camera it uses lives on its own object placed at the focus.
        CubemapRenderer cubemap = focus.AddComponent<CubemapRenderer>();
        cubemap.cubemap = new Cubemap();
        cubemap.renderFromPosition = focus.transform;
        cubemap.cam = Make("CubemapCamera", 0, 0, 10);
        cubemap.cam.AddComponent<Camera>();
        GameObject bubble = Bubble("Bubble", 0, 0, 0);
        // If this bubble is copied with Object.Instantiate, the copy's renderer starts disabled
        // too, since components are copied field by field.
        bubble.AddComponent<Renderer>().enabled = false;
        bubble.AddComponent<Rigidbody>();
        bubble.AddComponent<BubbleCirculation>().focusBubble = focus;
        Make("BubbleSpawner", 0, 0, 0).AddComponent<BubbleSpawner>().bubblePrototyp = bubble;
        new GameObject("Scene02Controller").AddComponent<Scene02Controller>();
    }

    static void Scene05()
    {
        Music();
        GameObject car = Make("Auto", 0, 0, 0);
        car.AddComponent<BrumBrum>();
        Make("EndPoint", 20, 0, 0);
        MainCamera(-10, 5, 0).AddComponent<CameraSmoothFollow>().target = car.transform;
        GameObject bubble = Make("Bubble", 10, 1, 0);
        bubble.AddComponent<Rigidbody>();
        bubble.AddComponent<AutoForceOnBubble>();
        GameObject text = Make("Text", 15, 0, 5);
        text.AddComponent<Rigidbody>();
        text.AddComponent<TextHover>();
        Path("DurschsKaffee", new Vector3(-5, 3, 5), new Vector3(0, 4, 5), new Vector3(5, 3, 8));
        Make("Kaffeeblase", -5, 3, 5).AddComponent<BubbleFollowPath05>();
        new GameObject("Scene05Controler").AddComponent<Scene05Controler>();
    }

    static void Scene06()
    {
        Music();
        MainCamera(0, 0, -10).AddComponent<CameraFollowPath>();
        // The camera's start, (0, 0, -10), is this path's first node, just as the bubble's (0, 0,
        // 0) is the first node of BubblePath06.
        Path("CameraPath", new Vector3(0, 0, -10), new Vector3(10, 2, -5), new Vector3(10, 2, 5));
        Bubble("Blase", 0, 0, 0).AddComponent<BubbleMoveScene06>();
        Path("BubblePath06", new Vector3(0, 0, 0), new Vector3(5, 1, 0), new Vector3(5, 1, 10));
        Make("AttentionWhore", 0, 3, 5).AddComponent<RotateAttentionWhore>();
        new GameObject("Scene06Controller").AddComponent<Scene06Controller>();
    }

    static void Scene07()
    {
        // Music returns null when a Music object from an earlier level is still active, so
        // MusicTime is added only when Scene07 is the first level played.
        GameObject music = Music();
        if (music != null)
        {
            music.AddComponent<MusicTime>();
        }
        MainCamera(0, 0, -10);
        Bubble("BlubbelBlase", 0, 0, 0).AddComponent<Renderer>();
        GameObject screen = Make("screen", 0, 5, 20);
        screen.AddComponent<Renderer>();
        screen.AddComponent<MusicFFT_test>();
        GameObject compoScreen = Make("CompoScreen", 0, 5, 20);
        compoScreen.AddComponent<Renderer>();
        compoScreen.AddComponent<MusicFFT>();
        GameObject balloon = Make("Balloon", 5, 0, 5);
        balloon.AddComponent<MeshFilter>().mesh = Placeholder();
        balloon.AddComponent<BlowUp>();
        // The three paths join end to start: (0, 0, 10) ends BubblePath and starts
        // BubbleInDaHouse, and (0, 2, 20) ends that path and starts TheEnd.
        Path("BubblePath", new Vector3(0, 0, 0), new Vector3(0, 0, 10));
        Path("BubbleInDaHouse", new Vector3(0, 0, 10), new Vector3(5, 1, 15), new Vector3(0, 2, 20));
        Path("TheEnd", new Vector3(0, 2, 20), new Vector3(0, 5, 20));
        new GameObject("Scene07Controller").AddComponent<Scene07Controller>();
    }

    // Plays Scene01 into a render texture on this object.
    static void Screen()
    {
        GameObject screen = Make("Screen", 0, 0, 0);
        screen.AddComponent<Renderer>();
        screen.AddComponent<SceneLoadScript>().targetTexture = new RenderTexture();
    }

    /// <summary>
    /// Sets position only, so rotation stays identity and scale one. The GameObject constructor has
    /// already put the object in Player.objects, so the next Step treats it as live.
    /// </summary>
    public static GameObject Make(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject MainCamera(float x, float y, float z)
    {
        // This exact name is what Camera.main looks up through GameObject.Find.
        GameObject camera = Make("Main Camera", x, y, z);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        return camera;
    }

    // The first level played makes the music; the levels after it find the one kept from before.
    static GameObject Music()
    {
        // GameObject.Find sees only active objects, so an inactive Music object does not stop a
        // second one being made; callers must allow for the null return.
        if (GameObject.Find("Music") != null)
        {
            return null;
        }
        GameObject music = Make("Music", 0, 0, 0);
        music.AddComponent<AudioSource>();
        music.AddComponent<LevelLoadFade>();
        music.AddComponent<FastForward>();
        music.AddComponent<MusicFollowsCamera>();
        return music;
    }

    static GameObject Bubble(string name, float x, float y, float z)
    {
        GameObject bubble = Make(name, x, y, z);
        bubble.AddComponent<MeshFilter>().mesh = Placeholder();
        bubble.AddComponent<Wobbel>();
        return bubble;
    }

    // A blank placeholder mesh: the six corners of a small octahedron.
    public static Mesh Placeholder()
    {
        Mesh mesh = new Mesh();
        // Each vertex lies half a unit from the origin along one axis; for example, forward / -2
        // is (0, 0, -0.5). The vertices setter stores a copy of this array.
        mesh.vertices = new Vector3[] { Vector3.up / 2, Vector3.down / 2, Vector3.left / 2, Vector3.right / 2, Vector3.forward / 2, Vector3.forward / -2 };
        return mesh;
    }

    /// <summary>
    /// The path object sits at the origin, and its pathName repeats the object's name; the nodes
    /// keep the order in which they are passed.
    /// </summary>
    static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath path = Make(name, 0, 0, 0).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes = nodes;
    }
}
