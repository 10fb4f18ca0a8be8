/*
 * Covers the marking and sawing scenes. The tool is dragged into place and clicked once for each
 * wood. The tests check the lines, parts and sound made for each wood before NextBtn loads the
 * next scene.
 */
using UnityEngine;
using Xunit;

public class MarkingTests
{
    [Fact]
    public void MarkerTracesBothWoods_NextBtnLoadsTheCutting()
    {
        var game = new Game("8LineBat");
        game.Do("wait 2.5", "drag Marker 2.5 -1", "click PMarker", "wait 6");
        Assert.NotNull(GameObject.Find("Wood1Line"));
        // After the first click only Wood1 has its line. Wood2Line appears only after the second
        // click.
        Assert.Null(GameObject.Find("Wood2Line"));
        game.Do("click PMarker", "wait 8");
        Assert.NotNull(GameObject.Find("Wood2Line"));
        Game.At("NextBtn", 3.37f, -0.13f);
        var output = game.Do("click NextBtn");
        Assert.Contains("scene 9BatCutting", output);
        Assert.Contains("ad ShowUnityAd", output);
    }

    [Fact]
    public void SawCutsBothWoods_EachLosesItsFourParts_NextBtnLoadsTheHandle()
    {
        var game = new Game("9BatCutting");
        game.Do("wait 2.5", "drag Saw 2.5 -1");
        Assert.Contains("sound CutSound", game.Do("click PSaw", "wait 6"));
        Assert.False(GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Playing);
        game.Do("click PSaw", "wait 8");
        foreach (var wood in new[] { "Wood1", "Wood2" })
            for (int i = 0; i < 4; i++)
                Assert.Equal(-4, GameObject.Find(wood).transform.GetChild(i).localPosition.y, 2);
        Game.At("NextBtn", 3.37f, -0.13f);
        Assert.Contains("scene 10BatHandle", game.Do("click NextBtn"));
    }
}
