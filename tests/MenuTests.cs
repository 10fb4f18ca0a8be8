/*
 * Covers the main menu, the selection screen and the final scene. GameManager.Instance holds the
 * state they share: b_IsFirstTime, BatNo, which picks the bat or baseball path and the object
 * shown at the end, and the repeat flags set by the selection scene. Each test sets the flags it
 * depends on before it loads its scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLoadShowsTheLogoThenTheMenu_ALaterLoadPutsItInPlaceAtOnce()
    {
        // The test starts from b_IsFirstTime false. The first load is still expected to show the
        // logo, start BgSound and hold the menu off screen at y 10.
        GameManager.Instance.b_IsFirstTime = false;
        var game = new Game("1Mainmenu");
        var output = game.Do("wait 1");
        Assert.Contains("sound BgSound", output);
        Assert.Equal(1, Game.Alpha("LogoObject"));
        Game.At("MainMenu", 0, 10);
        // Play is still off screen, so the click reaches no button and no scene loads.
        output = game.Do("click Play");
        Assert.Contains("Play: off screen", output);
        Assert.DoesNotContain("scene", output);

        output = game.Do("wait 5");
        Assert.Contains("sound BladeSound", output);
        Assert.Equal(0, Game.Alpha("LogoObject"));
        Game.At("MainMenu", 0, 0);
        Game.At("Play", 2.56f, -2.21f);
        Game.At("RateUs", -2.5f, -2.21f);

        // As FinalScene's main button does: the music goes on, and the menu is in place at once.
        Application.LoadLevel("1Mainmenu");
        output = game.Do("wait 0.1");
        Assert.Contains("scene 1Mainmenu", output);
        // BgSound must not start a second time on the reload.
        Assert.DoesNotContain("sound BgSound", output);
        Game.At("MainMenu", 0, 0);
        Assert.Equal(0, Game.Alpha("LogoObject"));
        Assert.Contains("ad RateUs", game.Do("wait 4", "click RateUs"));
        Assert.Contains("scene 2TreeCutting", game.Do("click Play"));
    }

    [Fact]
    public void EscapeBringsTheExitDialog_NoSendsItBack_YesQuits()
    {
        var game = new Game("1Mainmenu");
        game.Do("wait 6", "key Escape", "wait 0.5");
        Game.At("ExitDialog", 0, 0);
        // While the exit dialog is up, the Play button is turned off.
        Assert.Contains("Play: button off", game.Do("click Play"));

        game.Do("click No", "wait 0.5");
        // No moves the dialog out to x 10 and turns Play and RateUs back on.
        Game.At("ExitDialog", 10, 0);
        Assert.True(GameObject.Find("Play").GetComponent<tk2dButton>().enabled);
        Assert.True(GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled);

        // Quitting must be the last thing in the output after Yes.
        Assert.EndsWith("quit", game.Do("key Escape", "wait 0.5", "click Yes", "wait 1").Trim());
    }

    [Fact]
    public void SelectionSetsEveryFlag_BatAndBaseballLoadTheirPaths()
    {
        var flags = GameManager.Instance;
        // Every flag is cleared first, so the assert below shows the selection scene sets each one
        // on load.
        flags.Repeat = flags.RepeatShine = flags.RepeatGrip = flags.RepeatBaseCut = flags.BaseShine = flags.BaseStickers = flags.BaseCircle = false;
        var game = new Game("3Selection");
        game.Do("wait 0.1");
        Assert.True(flags.Repeat && flags.RepeatShine && flags.RepeatGrip && flags.RepeatBaseCut && flags.BaseShine && flags.BaseStickers && flags.BaseCircle);
        Assert.Contains("scene 4WoodSlab", game.Do("click Bat"));
        Assert.True(flags.BatNo);

        // A fresh load is used for the baseball choice. BatNo, left true by the bat choice, must
        // turn false.
        Assert.Contains("scene 5RoundSlab", new Game("3Selection").Do("click Baseball"));
        Assert.False(flags.BatNo);
    }

    [Fact]
    public void FinalSceneShowsTheBatOrTheBase_ThenItsButtons()
    {
        GameManager.Instance.BatNo = true;
        var game = new Game("FinalScene");
        Assert.Contains("ad ShowChartboost", game.Do("wait 5.5"));
        Assert.Equal(1, Game.Alpha("Bat"));
        Assert.Equal(0, Game.Alpha("Base"));
        Game.At("NextBtn", 3.03f, -0.05f);
        Assert.Contains("ad RateUs", game.Do("click RateBtn"));
        Assert.Contains("scene 3Selection", game.Do("click ReplayBtn"));

        // The second half flips BatNo to show the base instead. It also sets b_IsFirstTime true
        // before checking that MainBtn's load finds the menu already at 0,0.
        GameManager.Instance.BatNo = false;
        GameManager.Instance.b_IsFirstTime = true;
        game = new Game("FinalScene");
        game.Do("wait 5.5");
        Assert.Equal(0, Game.Alpha("Bat"));
        Assert.Equal(1, Game.Alpha("Base"));
        Assert.Contains("scene 1Mainmenu", game.Do("click MainBtn", "wait 0.1"));
        Game.At("MainMenu", 0, 0);
    }
}
