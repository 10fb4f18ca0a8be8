using System.IO;
using UnityEngine;
using Xunit;

// The game's state (its objects, GameManager and the scripts' static flags) is one for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the player from a scene, played with the player's own commands.</summary>
class Game
{
    readonly StringWriter output = new StringWriter();
    readonly Player player;
    bool quit;

    public Game(string scene)
    {
        player = new Player(output);
        if (scene != null) player.Load(scene);
    }

    /// <summary>Plays the commands and returns what the player printed meanwhile, the scene's load included.</summary>
    public string Do(params string[] commands)
    {
        foreach (var command in commands) quit = quit || !player.Do(command);
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static void At(string name, float x, float y)
    {
        var position = GameObject.Find(name).transform.position;
        Assert.Equal(x, position.x, 2);
        Assert.Equal(y, position.y, 2);
    }

    public static float Alpha(string name)
    {
        return GameObject.Find(name).GetComponent<tk2dBaseSprite>().color.a;
    }
}
