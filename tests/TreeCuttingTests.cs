/*
 * Covers the tree cutting scene. Each axe is dragged to two points on its tree, and the cuts are
 * counted in the controller's q. The camera then moves to the second tree, and both parts are
 * dragged to the van before NextBtn loads the selection scene. The second test checks that wrong
 * moves are ignored.
 */
using UnityEngine;
using Xunit;

public class TreeCuttingTests
{
    [Fact]
    public void TwoTreesCutAndLoaded_NextBtnLoadsSelection()
    {
        var game = new Game("2TreeCutting");
        Assert.Contains("ad ShowAdmobInterstitial", game.Do("wait 0.5"));
        Assert.Contains("sound AxeSound", game.Do("drag Axe 0.8 -0.2", "wait 1.5"));
        game.Do("drag Axe 0.7 -2.2", "wait 3");
        Game.At("tk2dCamera", 9.33f, 0);
        game.Do("drag Axe1 9.4 0", "wait 1.5", "drag Axe1 9.4 -2.2", "wait 6");
        // q reaches 4 after two cuts on each tree.
        Assert.Equal(4, GameObject.Find("Controller").GetComponent<TreeCutObj>().q);
        Game.At("Van", 3.69f, -0.5f);
        game.Do("drag Center1 3 -0.5", "wait 3", "drag Center2 11 -0.5", "wait 4");
        Game.At("NextBtn", 12.13f, -0.13f);
        var output = game.Do("click NextBtn");
        Assert.Contains("scene 3Selection", output);
        Assert.Contains("ad InitializeAdmobInterstitial", output);
    }

    [Fact]
    public void AxeDroppedOutsideItsMarkSnapsBackWithNoCut_APartOrNextBtnBeforeItsTurnDoesNothing()
    {
        var game = new Game("2TreeCutting");
        var output = game.Do("wait 0.5", "click NextBtn", "wait 0.5");
        Assert.Contains("NextBtn: off screen", output);
        Assert.DoesNotContain("scene 3Selection", output);
        game.Do("drag Axe 3.5 1.5", "wait 1.5");
        Game.At("Axe", 0.24f, 2.2f);
        // q still at 0 shows the wrong drop made no cut.
        Assert.Equal(0, GameObject.Find("Controller").GetComponent<TreeCutObj>().q);
        Assert.Contains("Center1: no enabled collider", game.Do("drag Center1 3 -0.5"));
    }
}
