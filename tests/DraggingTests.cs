/*
 * Builds by hand, with no scene loaded, the objects Dragging works with, and drags them with the
 * player's commands. A box tagged ObtToDrag must return to where it started and keep its sorting
 * order. PMixer must fill imageShake's alpha, after which it loses its Dragging and ScaleBtnEffect
 * components.
 */
using UnityEngine;
using Xunit;

public class DraggingTests
{
    /// <summary>No scene holds Dragging, so the test sets up what it finds: a camera, the dragged objects and imageShake.</summary>
    static GameObject Dragged(string name, float x, float y)
    {
        var dragged = new GameObject(name);
        dragged.transform.localPosition = new Vector3(x, y, 0);
        dragged.AddComponent<tk2dSprite>().SortingOrder = 3;
        dragged.AddComponent<Dragging>();
        return dragged;
    }

    [Fact]
    public void TaggedObjectSnapsBack_PMixerKeepsToItsTrackAndFillsTheShakeWhileHeldStill_ThenLosesItsDragAndPulse()
    {
        var game = new Game(null);
        new GameObject("Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
        Dragged("Box", 1, 1).tag = "ObtToDrag";
        Dragged("PMixer", 0, -1.302159f).AddComponent<ScaleBtnEffect>();
        new GameObject("imageShake").AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        game.Do("drag Box 2 -1");
        Game.At("Box", 1, 1);
        Assert.Equal(3, GameObject.Find("Box").GetComponent<tk2dSprite>().SortingOrder);

        game.Do("drag PMixer 3 2 1");
        // After the drag toward (3, 2), PMixer has only reached x 0.46, and its y is unchanged.
        Game.At("PMixer", 0.46f, -1.302159f);
        Assert.True(Game.Alpha("imageShake") > 0);
        game.Do("drag PMixer -3 2 7");
        Game.At("PMixer", -0.69f, -1.302159f);
        // The longer drag has pushed the alpha past 1.
        Assert.True(Game.Alpha("imageShake") > 1);
        Assert.Null(GameObject.Find("PMixer").GetComponent<Dragging>());
        Assert.Null(GameObject.Find("PMixer").GetComponent<ScaleBtnEffect>());
    }
}
