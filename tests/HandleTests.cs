/*
 * Drives the handle and fix scenes with scripted input commands passed to Game.Do. It then checks
 * sprite clipping, alpha, positions and the scene or sound named in the returned output. The fix
 * test sets GameManager.Instance.Repeat before building the game, so the scene reloads once and
 * clears the flag before the second pass reaches the next button.
 */
using UnityEngine;
using Xunit;

public class HandleTests
{
    [Fact]
    public void PartsGoOnInTheirOrder_PoursFillTheLayers_NextBtnLoadsTheFix()
    {
        var game = new Game("10BatHandle");
        game.Do("wait 0.5", "drag Handle1 2.5 0.5", "wait 0.5");
        // There are four glue pours and then two rubber pours, each followed by a 4.5 second wait,
        // which gives one pour per layer checked below.
        for (int pour = 0; pour < 4; pour++) game.Do("drag Glue 2.5 0.5", "wait 4.5");
        for (int pour = 0; pour < 2; pour++) game.Do("drag Rubber 2.5 0.5", "wait 4.5");
        // Each layer's clip height must equal 1 to two decimal places, which means the pours
        // filled every layer completely.
        foreach (var layer in new[] { "glueLayer", "glueLayer2", "glueLayer3", "glueLayer4", "rubberLayer", "rubberLayer2" })
            Assert.Equal(1, GameObject.Find(layer).GetComponent<tk2dClippedSprite>().ClipRect.height, 2);
        game.Do("drag Handle2 2.5 0.5", "wait 0.5", "drag Handle3 2.5 0.5", "wait 4");
        Assert.Equal(1, Game.Alpha("PHandle3"));
        Game.At("NextBtn", 3.37f, -0.13f);
        Assert.Contains("scene 11BatFix", game.Do("click NextBtn"));
    }

    [Fact]
    public void FixIsPlayedTwice_ThreeStrikesPushTheHandle_NextBtnLoadsTheShine()
    {
        GameManager.Instance.Repeat = true;
        var game = new Game("11BatFix");
        var output = game.Do("wait 2", "click Glue", "wait 5", "drag Hammer 7 -2", "wait 2");
        Assert.Contains("sound HammerSound", output);
        Assert.Contains("scene 11BatFix", output);
        // The first pass used up the repeat flag, so the second pass has to advance rather than
        // reload.
        Assert.False(GameManager.Instance.Repeat);

        game.Do("wait 2", "click Glue", "wait 5");
        Assert.NotNull(GameObject.Find("BatFixed"));
        game.Do("drag Hammer 7 -2", "wait 4");
        // The expression works out to x = 3.34 + 1.5 - 0.45 = 4.39.
        Game.At("Handle", 3.34f + 1.5f - 0.45f, -1.5f);
        Assert.False(GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Playing);
        Game.At("NextBtn", 7.23f, -0.5f);
        Assert.Contains("scene 12BatShine", game.Do("click NextBtn"));
    }
}
