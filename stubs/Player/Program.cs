// The player: the engine's host part. It loads a scene, runs the frames and plays typed commands
// as a player's hand would: click, drag, key, wait and show (see the README).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Player
{
    const int dragFrames = 10;
    readonly TextWriter output;

    /// <summary>A new run: nothing loaded, no time passed.</summary>
    public Player(TextWriter output)
    {
        this.output = output;
        Engine.Reset(output, Load);
    }

    public static void Main(string[] args)
    {
        var player = new Player(Console.Out);
        player.Load(args.Length > 0 ? args[0] : "1Mainmenu");
        string line;
        while ((line = Console.ReadLine()) != null && player.Do(line)) { }
    }

    /// <summary>Builds the named scene in place of the loaded one; an unknown name is logged and the scene stays.</summary>
    public void Load(string scene)
    {
        if (!Scenes.all.ContainsKey(scene))
        {
            Console.Error.WriteLine("Level '" + scene + "' is not in the build");
            return;
        }
        Engine.Unload(false);
        Scenes.all[scene]();
        output.WriteLine("scene " + scene);
    }

    /// <summary>Plays one command; false once the game has quit.</summary>
    public bool Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        if (words.Length < (words[0] == "drag" ? 4 : 2)) output.WriteLine("usage: " + words[0] + (words[0] == "drag" ? " NAME X Y [SECONDS]" : " ARGUMENT"));
        else if (words[0] == "wait") Frames(Frames(words[1]), null);
        else if (words[0] == "key") Key(words[1]);
        else if (words[0] == "click") Click(words[1]);
        else if (words[0] == "drag") Drag(words[1], Number(words[2]), Number(words[3]), words.Length > 4 ? Frames(words[4]) : 0);
        else if (words[0] == "show") Show(words[1]);
        else output.WriteLine("unknown command: " + words[0]);
        if (!Engine.quit) return true;
        output.WriteLine("quit");
        return false;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static int Frames(string seconds)
    {
        return (int)Math.Round(Number(seconds) / Engine.step);
    }

    /// <summary>Runs frames, with input played in each before the scripts' Update, until the game quits.</summary>
    static void Frames(int count, Action input)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame(input);
    }

    void Key(string name)
    {
        if (!Enum.TryParse(name, out KeyCode key))
        {
            output.WriteLine(name + ": no such key");
            return;
        }
        Input.held = key;
        Frames(1, null);
        Input.held = null;
    }

    /// <summary>A tap on the object's tk2dButton, where the camera shows it: it sends its message when enabled.</summary>
    void Click(string name)
    {
        var target = OnScreen(name);
        if (target == null) return;
        var button = target.GetComponent<tk2dButton>();
        if (button == null) output.WriteLine(name + ": no button");
        else if (!button.enabled) output.WriteLine(name + ": button off");
        else Frames(1, () => button.targetObject.SendMessage(button.messageName));
    }

    /// <summary>
    /// Presses on the object, moves the pointer over a few frames so that the object reaches world x y,
    /// holds it there, then releases. The pointer follows the camera, so it keeps to world points.
    /// </summary>
    void Drag(string name, float x, float y, int hold)
    {
        var target = OnScreen(name);
        if (target == null) return;
        var box = target.GetComponent<BoxCollider>();
        if (box == null || !box.enabled)
        {
            output.WriteLine(name + ": no enabled collider");
            return;
        }
        Vector3 start = target.transform.position, end = new Vector3(x, y, 0);
        for (int i = 0; i <= dragFrames + hold + 1 && target && Camera.main != null; i++)
        {
            var point = i == 0 ? start : start + (end - start) * Math.Min(1, (float)i / dragFrames);
            Frames(1, () =>
            {
                Input.mousePosition = Camera.main.WorldToScreenPoint(point);
                target.Send(i == 0 ? "OnMouseDown" : i <= dragFrames + hold ? "OnMouseDrag" : "OnMouseUp", null);
            });
        }
    }

    /// <summary>One line: active state, world position, rotation z, scale, and the sprite's name, alpha, order and clip.</summary>
    void Show(string name)
    {
        var found = Engine.objects.Find(o => o.name == name);
        if (found == null)
        {
            output.WriteLine(name + ": no such object");
            return;
        }
        var line = string.Format(CultureInfo.InvariantCulture, "{0} active {1} position {2} rotation {3:0.##} scale {4}",
            name, found.activeInHierarchy, Text(found.transform.position), found.transform.angle, Text(found.transform.localScale));
        var sprite = found.GetComponent<tk2dBaseSprite>();
        if (sprite != null)
            line += string.Format(CultureInfo.InvariantCulture, " sprite \"{0}\" alpha {1:0.###} order {2}", sprite.Collection.names[sprite.spriteId], sprite.color.a, sprite.SortingOrder);
        if (sprite is tk2dClippedSprite clipped)
            line += string.Format(CultureInfo.InvariantCulture, " clip ({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", clipped.ClipRect.x, clipped.ClipRect.y, clipped.ClipRect.width, clipped.ClipRect.height);
        output.WriteLine(line);
    }

    static string Text(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }

    /// <summary>The active object, if the main camera shows its position: a tap reaches nothing else.</summary>
    GameObject OnScreen(string name)
    {
        var found = Active(name);
        if (found == null) return null;
        var camera = Camera.main;
        var point = camera == null ? new Vector3(-1, -1, 0) : camera.WorldToScreenPoint(found.transform.position);
        if (point.x >= 0 && point.x <= Camera.width && point.y >= 0 && point.y <= Camera.height) return found;
        output.WriteLine(name + ": off screen");
        return null;
    }

    GameObject Active(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) output.WriteLine(name + ": no such active object");
        return found;
    }
}
