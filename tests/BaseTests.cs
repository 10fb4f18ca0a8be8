/*
 * Plays the base cutting, shining and stickering scenes with the player's commands and checks how
 * each ends. Each test sets a GameManager flag, loads its scene and does the task twice. After the
 * first pass the output must show the same scene loading again; after the second it must show
 * TaskSound instead. Then NextBtn has to stand at the given point, and a click on it must load the
 * following scene.
 */
using UnityEngine;
using Xunit;

public class BaseTests
{
    [Fact]
    public void BaseIsCutTwice_TheCutterUnlocksOnlyAfterTheButton_NextBtnLoadsTheShine()
    {
        GameManager.Instance.RepeatBaseCut = true;
        var game = new Game("15BaseCut");
        for (int pass = 0; pass < 2; pass++)
        {
            // Before OnButton is clicked, dragging the cutter must print that it has no enabled
            // collider, so it cannot be taken yet.
            Assert.Contains("Cutter: no enabled collider", game.Do("wait 0.5", "drag Cutter 2.8 -1.3"));
            game.Do("drag BaseBat 0 -0.5");
            Assert.Equal(1, Game.Alpha("PBaseBat"));
            Assert.NotNull(GameObject.Find("Indicator1"));
            game.Do("wait 0.5", "click OnButton", "drag Cutter 2.8 -1.3", "wait 1");
            // Blade's height is taken now and again three seconds later, to show that the blade
            // moved while cutting.
            var blade = GameObject.Find("Blade").transform.localPosition.y;
            game.Do("wait 3");
            Assert.NotEqual(blade, GameObject.Find("Blade").transform.localPosition.y);
            Assert.Equal(1, GameObject.Find("PBaseBat").GetComponent<tk2dClippedSprite>().ClipRect.width, 2);
            Assert.Equal(0, Game.Alpha("Blade"));
            Assert.Contains(pass == 0 ? "scene 15BaseCut" : "sound TaskSound", game.Do("drag BaseBatC 4.5 -1.8"));
        }
        Assert.Equal(1, Game.Alpha("PBaseBatC"));
        game.Do("wait 3");
        Game.At("NextBtn", 3.37f, -0.13f);
        Assert.Contains("scene 17BaseShine", game.Do("click NextBtn"));
    }

    [Fact]
    public void BaseIsShinedAndBrushedTwice_NextBtnLoadsTheStickering()
    {
        GameManager.Instance.BaseShine = true;
        var game = new Game("17BaseShine");
        for (int pass = 0; pass < 2; pass++)
        {
            game.Do("wait 2", "drag Shiner -3 -1.7", "click PShiner", "wait 11");
            Assert.True(Game.Alpha("ShineLayer") > 0.98f);
            // The camera must have moved right to x 3.78 before the brush is dragged.
            Game.At("tk2dCamera", 3.78f, 0);
            game.Do("drag Brush 5 -2", "click PBrush", "wait 9.5");
            Assert.True(Game.Alpha("BrushLayer") > 0.98f);
            Assert.Contains(pass == 0 ? "scene 17BaseShine" : "sound TaskSound", game.Do("wait 1"));
        }
        game.Do("wait 2");
        Game.At("NextBtn", 7.23f, -0.5f);
        var output = game.Do("click NextBtn");
        Assert.Contains("scene 18BaseStickering", output);
        Assert.Contains("ad ShowUnityAd", output);
    }

    [Fact]
    public void BaseIsStampedTwice_NextBtnLoadsThePacking()
    {
        GameManager.Instance.BaseStickers = true;
        var game = new Game("18BaseStickering");
        for (int pass = 0; pass < 2; pass++)
        {
            game.Do("wait 2", "drag Stamp -4.1 -1.7", "click PStamp", "wait 0.5");
            Assert.NotNull(GameObject.Find("StampedBase"));
            // GameObject.Find sees only active objects, so this passes whether PlainBase was
            // destroyed or set inactive.
            Assert.Null(GameObject.Find("PlainBase"));
            Assert.Contains(pass == 0 ? "scene 18BaseStickering" : "sound TaskSound", game.Do("wait 1"));
        }
        game.Do("wait 2");
        Game.At("NextBtn", -1.357f, -0.5f);
        Assert.Contains("scene 19BasePacking", game.Do("click NextBtn"));
    }
}
