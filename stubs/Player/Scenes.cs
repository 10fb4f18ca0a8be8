// Stand-in for the engine's scene files, which are not written: builds each scene's objects in
// code as the engine would load them, with only what the scripts find by name, index as children
// or take as public fields (../shared/SCENES.md lists them). Every draggable starts outside its
// drop box, and the positions are in world units, with the camera at z -10.
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
    internal static readonly Dictionary<string, System.Action> all = new Dictionary<string, System.Action>
    {
        ["1Mainmenu"] = Menu,
        ["2TreeCutting"] = TreeCutting,
        ["3Selection"] = Selection,
        ["4WoodSlab"] = () => Slab(false),
        ["5RoundSlab"] = () => Slab(true),
        ["6Buffering"] = () =>
        {
            var controller = Common<BufferingObj>(0, 3.37f);
            (controller.kuchii, controller.belt, controller.OnBtn) = Buffering(controller);
        },
        ["7BufferingBasebal"] = () =>
        {
            var controller = Common<BufferBaseObj>(0, 3.37f);
            (controller.kuchii, controller.belt, controller.OnBtn) = Buffering(controller);
        },
        ["8LineBat"] = LineBat,
        ["9BatCutting"] = BatCutting,
        ["10BatHandle"] = BatHandle,
        ["11BatFix"] = Fix,
        ["12BatShine"] = Shine,
        ["13BatGrip"] = Grip,
        ["14BatPacking"] = Packing,
        ["15BaseCut"] = BaseCut,
        ["17BaseShine"] = BaseShine,
        ["18BaseStickering"] = BaseStickering,
        ["19BasePacking"] = Packing,
        ["FinalScene"] = Final,
    };

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>A sprite whose collection holds the given names, the first shown; by default its own name.</summary>
    static GameObject Sprite<T>(GameObject on, float alpha, params string[] names) where T : tk2dBaseSprite
    {
        var sprite = on.AddComponent<T>();
        sprite.color = new Color(1, 1, 1, alpha);
        // A real tk2dSpriteCollectionData is a collection asset built in the editor; here one is
        // made from a list of names, so a sprite can show only the names passed to this method, or
        // its own object name when none are given.
        sprite.Collection = new tk2dSpriteCollectionData(names.Length > 0 ? names : new[] { on.name });
        return on;
    }

    static GameObject Sprite(string name, float x, float y, float alpha = 1, GameObject parent = null)
    {
        return Sprite<tk2dSprite>(Make(name, x, y, parent), alpha);
    }

    static GameObject Button(GameObject on, Component controller, string message, bool enabled = true)
    {
        var button = on.AddComponent<tk2dButton>();
        button.targetObject = controller.gameObject;
        button.messageName = message;
        button.enabled = enabled;
        return on;
    }

    /// <summary>A placed tool's target: a button that starts off, with its pulse off.</summary>
    static GameObject Target(string name, float x, float y, float alpha, Component controller, string message, GameObject parent = null)
    {
        var target = Button(Sprite(name, x, y, alpha, parent), controller, message, false);
        target.AddComponent<ScaleBtnEffect>().enabled = false;
        return target;
    }

    /// <summary>A tool whose drag script, collider and pulse start off, until its controller unlocks it.</summary>
    static GameObject Tool<T>(string name, float x, float y, GameObject parent = null) where T : MonoBehaviour
    {
        var tool = Sprite(name, x, y, 1, parent);
        tool.AddComponent<T>().enabled = false;
        tool.GetComponent<BoxCollider>().enabled = false;
        tool.AddComponent<ScaleBtnEffect>().enabled = false;
        return tool;
    }

    static void Sound(string name)
    {
        Make(name).AddComponent<AudioSource>();
    }

    static GameObject Animator(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var animated = Make(name, x, y, parent);
        animated.AddComponent<tk2dSpriteAnimator>();
        return animated;
    }

    static void Indicators(int count, bool shown)
    {
        var indicators = Make("Indicators");
        for (int i = 1; i <= count; i++) Sprite("Indicator" + i, 0, 0, 1, indicators).SetActive(shown);
    }

    /// <summary>The main camera, as every scene has one.</summary>
    static void MainCamera(float x)
    {
        // In a 2D Toolkit scene the object named tk2dCamera carries a tk2dCamera component; this
        // scene gives it a plain Camera, which Camera.main finds and which maps world to screen
        // points at a fixed 100 pixels a unit on a 960 by 640 screen.
        Make("tk2dCamera").AddComponent<Camera>().transform.localPosition = new Vector3(x, 0, -10);
    }

    /// <summary>The parts of every game scene: the camera, the controller, NextBtn off screen, the particles and the sounds.</summary>
    static T Common<T>(float cameraX, float nextX) where T : MonoBehaviour
    {
        MainCamera(cameraX);
        var controller = Make("Controller").AddComponent<T>();
        Button(Sprite("NextBtn", nextX, -6), controller, "OnNextBtn");
        var particles = Make("FinalParticles");
        for (int i = 1; i <= 3; i++) Make("Particles" + i, 0, 0, particles).AddComponent<ParticleSystem>();
        Sound("ParSound");
        var tasks = Make("TaskSounds");
        for (int i = 1; i <= 4; i++) Make("TaskSound" + i, 0, 0, tasks).AddComponent<AudioSource>();
        return controller;
    }

    static void Menu()
    {
        MainCamera(0);
        if (GameObject.Find("BgSound") == null) Object.DontDestroyOnLoad(Make("BgSound").AddComponent<AudioSource>());
        var menu = Make("MainMenu", 0, 10);
        var script = menu.AddComponent<mainmenu>();
        Sprite("Logo", -2.04f, 6, 1, menu);
        script.play = Button(Sprite("Play", 2.56f, -6, 1, menu), script, "OnPlay");
        script.rateus = Button(Sprite("RateUs", -2.5f, -6, 1, menu), script, "OnRateUs");
        Sprite("LogoObject", 0, 0, 0).AddComponent<Logo>();
        Sound("BladeSound");
        var dialog = Make("ExitDialog", 10).AddComponent<ExitDialog>();
        Button(Sprite("Yes", -1, -1, 1, dialog.gameObject), dialog, "BtnYes");
        Button(Sprite("No", 1, -1, 1, dialog.gameObject), dialog, "BtnNo");
        var background = Make("Background");
        background.AddComponent<Renderer>();
        background.AddComponent<bgScrollling>().speed = 0.1f;
        foreach (var name in new[] { "collision", "partical1" })
        {
            var particles = Make(name);
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<Renderer>();
        }
    }

    static void TreeCutting()
    {
        var controller = Common<TreeCutObj>(1.79f, 12.13f);
        var toDrag = Make("ToDrag", 0, 2.2f);
        controller.Todrag = new[] { Sprite("Axe", 0.24f, 0, 1, toDrag), Sprite("Axe1", 9.33f, 0, 1, toDrag), Sprite("Center1", -2.5f, -4.2f, 1, toDrag), Sprite("Center2", 7, -4.2f, 1, toDrag) };
        Sprite("AxeHead", 0, -0.3f, 0, Sprite("PAxe", 0.8f, 1.6f, 0));
        Sprite("Axe1Head", 0, -0.3f, 0, Sprite("PAxe1", 9.9f, 1.6f, 0));
        Sprite("PCenter1", 3, -0.4f, 0);
        Sprite("PCenter2", 11, -0.4f, 0);
        Indicators(6, false);
        foreach (var (name, x) in new[] { ("Tree1", 0.8f), ("Tree2", 9.9f) })
        {
            var tree = Make(name, x, 0).AddComponent<treeUpper>();
            tree.upperPart = Sprite(name + "Upper", 0, 1.5f, 1, tree.gameObject);
            tree.lowerPart = Sprite(name + "Lower", 0, -1, 1, tree.gameObject);
        }
        Sprite("Van", -8, -0.5f);
        Sound("AxeSound");
    }

    static void Selection()
    {
        MainCamera(0);
        var controller = Make("Controller").AddComponent<SelectBat>();
        Button(Sprite("Bat", -2.5f, 0), controller, "BatSelect");
        Button(Sprite("Baseball", 2.5f, 0), controller, "BaseballSelect");
        Sprite("Hand", -2, -1.5f).AddComponent<HandMove>();
    }

    /// <summary>The machine scenes' parts: the button, the woods to drag in, their passes through the machine.</summary>
    static void Machine(Component controller, params string[] button)
    {
        Button(Sprite<tk2dSprite>(Make("OnButton", -4, 2), 1, button), controller, "StartMachine");
        var toDrag = Make("ToDrag", -10, -2.5f);
        Sprite("Wood1", 0, 0, 1, toDrag);
        Sprite("Wood2", -7.57f, 0, 1, toDrag);
        for (int i = 1; i <= 2; i++)
        {
            Sprite("PWood" + i, -1.7f, -0.6f, 0);
            Sprite("IPWood" + i, 8, -0.6f, 0);
            Sprite("PPWood" + i, 14, 0.9f - 1.5f * i, 0);
        }
        Animator("LeftBelt", 0, 0, Make("LeftMach", -1.7f, -0.6f));
        Animator("RightBelt", 0, 0, Make("RightMach", 8, -0.6f));
        Indicators(2, false);
    }

    static GameObject[] Bulbs()
    {
        var bulbs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            bulbs[i] = Sprite("Bulb" + (i + 1), -2.5f + i, 2.6f);
            bulbs[i].SetActive(false);
        }
        return bulbs;
    }

    static void Slab(bool round)
    {
        var controller = Common<SlabBatObj>(0, 3.37f);
        if (round) GameObject.Find("NextBtn").GetComponent<tk2dButton>().targetObject = Make("RoundSlab").AddComponent<RounSlabGo>().gameObject;
        Machine(controller, "off (button)", "on (button)");
        controller.lightBulb = Bulbs();
        controller.fan = Sprite("Fan", -1.7f, 1.5f);
        Sound("ClickSound");
        Sound("MachineSound");
        Sound("Machine2Sound");
    }

    static void Packing()
    {
        var controller = Common<PackBatObj>(0, 2.3698f);
        Machine(controller, "off liver", "on liver", "off (button)");
        controller.lightBulb = Bulbs();
        controller.fan = Sprite("Fan", -2.2f, 1.5f);
        controller.fan2 = Sprite("Fan2", -1.2f, 1.5f);
        Sound("MachineSound");
    }

    /// <summary>The slices ride on ToDrag through the buffer's trigger on their way to x 22.12.</summary>
    static (GameObject, GameObject, GameObject) Buffering(Component controller)
    {
        var button = Button(Sprite<tk2dSprite>(Make("ButtonsOn", -3, 2), 1, "off button", "on button"), controller, "OnButton");
        var toDrag = Make("ToDrag", -2, -1);
        for (int i = 1; i <= 2; i++)
        {
            var slice = Sprite<tk2dSprite>(Make("Slice" + i, 1 - 2 * i, 0, toDrag), 1, "slice", "before cleaning");
            slice.tag = "Slices";
            slice.AddComponent<BoxCollider>();
        }
        var buffer = Make("Buffer", 2, -1);
        buffer.AddComponent<BoxCollider>().isTrigger = true;
        buffer.AddComponent<CollisionDetect>();
        Indicators(1, true);
        Sound("ClickSound");
        Sound("MachineSound");
        return (Animator("kuchii", 2, 0.5f), Animator("belt", 2, -1.8f), button);
    }

    /// <summary>
    /// The marking and cutting scenes' parts: the two woods left of their stop, the running belt, the
    /// tool, its target and the 28 markers on the wood.
    /// </summary>
    static GameObject[] Woods<T>(Component controller, string tool, bool linesShown) where T : MonoBehaviour
    {
        var pieces = Make("Pieces", -5, 0);
        Sprite("Wood1", 2.2f, -1, 1, pieces);
        Sprite("Wood2", -5.84f, -1, 1, pieces);
        Animator("belt", 1.5f, -2).GetComponent<tk2dSpriteAnimator>().Play();
        Tool<T>(tool, -1.5f, 2);
        Target("P" + tool, 1.11f, 0.43f, 0, controller, "DrawLine");
        var lines = Make("Lines");
        var markers = new GameObject[28];
        for (int i = 0; i < 28; i++)
        {
            markers[i] = Sprite("Line" + (i + 1), 1.6f + 0.065f * i, i % 2 == 0 ? -0.8f : -1.2f, 1, lines);
            markers[i].SetActive(linesShown);
        }
        return markers;
    }

    static void LineBat()
    {
        var controller = Common<BatLineObj>(1.5f, 3.37f);
        controller.Lines = Woods<LineBatDrag>(controller, "Marker", false);
        controller.PMarker = GameObject.Find("PMarker");
        foreach (var wood in new[] { "Wood1", "Wood2" }) Sprite(wood + "Line", 0, 0, 1, GameObject.Find(wood)).SetActive(false);
    }

    static void BatCutting()
    {
        var controller = Common<CutBatObj>(1.5f, 3.37f);
        controller.Lines = Woods<CutBatDrag>(controller, "Saw", true);
        controller.PSaw = GameObject.Find("PSaw");
        foreach (var wood in new[] { "Wood1", "Wood2" })
            for (int i = 1; i <= 4; i++) Sprite(wood + "Part" + i, -1 + 0.4f * i, 0, 1, GameObject.Find(wood));
        Make("Gear1", 0, -2.6f).AddComponent<GearMove>();
        Make("Gear2", 3, -2.6f).AddComponent<GearMove>();
        Sound("CutSound");
    }

    static void BatHandle()
    {
        var controller = Common<BatHanObj>(0, 3.37f);
        var parts = new Dictionary<string, GameObject>();
        foreach (var (name, y) in new[] { ("Handle1", 2f), ("Glue", 0.7f), ("Rubber", -0.6f), ("Handle2", -1.9f), ("Handle3", -3f) })
        {
            parts[name] = Sprite(name, -3.5f, y);
            parts[name].tag = "Slices";
            Sprite("P" + name, 2.6f, y / 2, 0);
        }
        controller.Todrag = new[] { parts["Handle1"], parts["Glue"], parts["Glue"], parts["Glue"], parts["Glue"], parts["Rubber"], parts["Rubber"], parts["Handle2"], parts["Handle3"] };
        foreach (var layer in new[] { "glueLayer", "glueLayer2", "glueLayer3", "glueLayer4", "rubberLayer", "rubberLayer2" })
            Sprite<tk2dClippedSprite>(Make(layer, 2.6f, 0.5f), 1).GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, 0);
    }

    static void Fix()
    {
        var controller = Common<BatFix>(-4.6f, 7.23f);
        var pieces = Make("Pieces", -12, -1.5f);
        var bat = Sprite("Bat1", 0, 0, 1, pieces);
        Sprite("BatGlued", 0, 0, 1, bat);
        Sprite("BatFixed", 0, 0, 1, bat).SetActive(false);
        controller.handle = Sprite("Handle", 1.5f, 0, 1, pieces);
        controller.glue1 = Sprite("Glue1", -0.5f, 0.2f, 1, pieces);
        controller.glue2 = Sprite("Glue2", 0.5f, 0.2f, 1, pieces);
        controller.glue1.SetActive(false);
        controller.glue2.SetActive(false);
        controller.belt = Animator("belt", 0, -2.2f);
        Target("Glue", -6.52f, 2.81f, 1, controller, "glue");
        Sprite("Press", 0, -0.5f, 1, Make("FixStand", -2.53f, 3.9f));
        Tool<HamDrag>("Hammer", 0, 0, Make("HammerStand", 2, 2));
        Sprite("PHammer", 7, -2, 0);
        Sprite("THammer", 7, -1.2f, 0);
        Sound("HammerSound");
    }

    static void Shine()
    {
        var controller = Common<BatShine>(-3, 7.23f);
        Sprite<tk2dClippedSprite>(Make("Bat1", 0, 0, Make("Pieces", -10, -1.5f)), 1).GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 0, 1);
        controller.belt = Animator("belt", 0, -2.2f);
        controller.blower = Tool<ShineDrag>("Blower", -6, 2);
        controller.shiner = Tool<ShineDrag>("Shiner", 2, 2);
        var tools = Make("Tools", -6, 0);
        Sprite("Air", 0.5f, 0, 1, Sprite("PBlower", 3.8f, -1.5f, 0, tools)).SetActive(false);
        Sprite("Spray", 0.5f, 0, 1, Sprite("PShiner", 11.9f, -1.5f, 0, tools)).SetActive(false);
        Sound("BlowerSound");
        Sound("SpraySound");
    }

    static void Grip()
    {
        var controller = Common<BatGrip>(-4.6f, 7.23f);
        var pieces = Make("Pieces", -10, -1.5f);
        Sprite("GrippedBat", 0, 0, 0, pieces);
        Sprite("PlainBat", 0, 0, 1, pieces);
        Sprite("StampedBat", 0, 0, 0, pieces);
        controller.belt = Animator("belt", 0, -2.2f);
        controller.Grip = Target("Grip", -4.53f, 3.1f, 1, controller, "Gripping");
        Sprite("Stamp", 6.5f, 2);
        Target("PStamp", 4, 0, 0, controller, "Stamping");
        Sound("MachineSound");
        Sound("StampSound");
    }

    static void BaseCut()
    {
        var controller = Common<BaseCutObj>(-2, 3.37f);
        Tool<BasecutDrag>("BaseBat", -5.5f, -2);
        Sprite("CutterBlade", 0, -0.3f, 1, Tool<BasecutDrag>("Cutter", -1.5f, 2.2f));
        Tool<BasecutDrag>("BaseBatC", -4, 2.2f);
        Sprite<tk2dClippedSprite>(Make("PBaseBat", 0.1f, -0.6f), 0);
        var blade = Sprite("Blade", 0, 0.8f, 0, Make("PCutter", 2.8f, -1.3f));
        blade.AddComponent<CutterMove>();
        Sprite("Teeth", 0, -0.3f, 0, blade);
        Sprite("PBaseBatC", 5.9f, -1.8f, 0);
        Target("OnButton", 3.5f, 1.8f, 1, controller, "OnButton");
        Indicators(1, false);
    }

    static void BaseShine()
    {
        var controller = Common<BaseShineObj>(-3, 7.23f);
        var pieces = Make("Pieces", -12, -1.7f);
        Sprite("PlainBase", 0, 0, 1, pieces);
        Sprite("ShineLayer", 0, 0, 0, pieces);
        Sprite("BrushLayer", 0, 0, 0, pieces);
        controller.belt = Animator("belt", 0, -2.2f);
        Tool<BaseShineDrag>("Shiner", -1, 2);
        Tool<BaseShineDrag>("Brush", 6, 2);
        Sprite("Spray", 0.5f, 0, 1, Target("PShiner", -3, -1.7f, 0, controller, "Shining")).SetActive(false);
        Target("PBrush", 5, -2, 0, controller, "Brushing");
        Sound("SpraySound");
    }

    static void BaseStickering()
    {
        var controller = Common<BaseSticker>(-3, -1.357f);
        var pieces = Make("Pieces", -12, -1.7f);
        Sprite("PlainBase", 0, 0, 1, pieces);
        Sprite("StampedBase", 0, 0, 1, pieces).SetActive(false);
        controller.belt = Animator("belt", 0, -2.2f);
        Tool<BaseStickerDrag>("Stamp", -1, 2);
        Target("PStamp", -4.1f, -1.7f, 0, controller, "Punching");
        Sound("StampSound");
    }

    static void Final()
    {
        MainCamera(0);
        var controller = Make("Controller").AddComponent<FinalScene>();
        Sprite("Bat", 0, 0.5f, 0);
        Sprite("Base", 0, 0.5f, 0);
        var next = Sprite("NextBtn", 3.03f, -6);
        Button(Sprite("MainBtn", -1.2f, 0, 1, next), controller, "onMain");
        Button(Sprite("ReplayBtn", 0, 0, 1, next), controller, "onReplay");
        Button(Sprite("RateBtn", 1.2f, 0, 1, next), controller, "onRateUs").AddComponent<rating>();
    }
}
