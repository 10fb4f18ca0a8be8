// Stand-in for the 2D sprite toolkit (tk2d): sprites with a colour, a sorting order and a sprite
// collection, clipped sprites, the sprite animator and the button. Nothing is drawn; the player's
// show prints a sprite's name, alpha, order and clip rect. Only the members that the game calls.
using UnityEngine;

/// <summary>The names of a collection's sprites; a sprite's id is its place in the list.</summary>
public class tk2dSpriteCollectionData
{
    internal readonly string[] names;

    public tk2dSpriteCollectionData(params string[] names)
    {
        this.names = names;
    }

    public int GetSpriteIdByName(string name)
    {
        return System.Array.IndexOf(names, name);
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
    public tk2dSpriteCollectionData Collection;
    internal int spriteId;

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play()
    {
        Playing = true;
    }

    public void Stop()
    {
        Playing = false;
    }
}

/// <summary>A tap sends messageName to targetObject while the button is enabled.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
}
