/*
 * Plays the shine and grip scenes twice each, setting their repeat flags before the Game is built.
 * On the first pass the output must name a reload of the same scene, and on the second pass it
 * must name a sound. After that, the next button must load the following scene.
 */
using UnityEngine;
using Xunit;

public class ShineTests
{
    [Fact]
    public void BatIsBlownAndShinedTwice_NextBtnLoadsTheGrip()
    {
        GameManager.Instance.RepeatShine = true;
        var game = new Game("12BatShine");
        for (int pass = 0; pass < 2; pass++)
        {
            game.Do("wait 2", "drag Blower -2.2 -1.5", "wait 5");
            Game.At("Pieces", 3.02f, -1.5f);
            game.Do("drag Shiner 6 -1.5", "wait 9.8");
            Assert.True(GameObject.Find("Bat1").GetComponent<tk2dClippedSprite>().ClipRect.width > 0.9f);
            // On pass 0 the waits must end in a reload of 12BatShine, and on pass 1 they must play
            // TaskSound instead.
            Assert.Contains(pass == 0 ? "scene 12BatShine" : "sound TaskSound", game.Do("wait 1.5"));
        }
        game.Do("wait 2");
        Game.At("NextBtn", 7.23f, -0.5f);
        Assert.Contains("scene 13BatGrip", game.Do("click NextBtn"));
    }

    [Fact]
    public void BatIsGrippedAndStampedTwice_NextBtnLoadsThePacking()
    {
        GameManager.Instance.RepeatGrip = true;
        var game = new Game("13BatGrip");
        for (int pass = 0; pass < 2; pass++)
        {
            game.Do("wait 2", "click Grip", "wait 5");
            Assert.Equal(1, Game.Alpha("GrippedBat"));
            // The stamp is dragged and then clicked, and the same pass-dependent choice applies: a
            // reload on the first pass and StampSound on the second.
            Assert.Contains(pass == 0 ? "scene 13BatGrip" : "sound StampSound", game.Do("drag Stamp 4 0", "click PStamp", "wait 1"));
        }
        // After the second stamp the stamped bat is fully visible and the gripped bat is hidden.
        Assert.Equal(1, Game.Alpha("StampedBat"));
        Assert.Equal(0, Game.Alpha("GrippedBat"));
        game.Do("wait 3");
        Game.At("NextBtn", 7.23f, -0.5f);
        Assert.Contains("scene 14BatPacking", game.Do("click NextBtn"));
    }
}
