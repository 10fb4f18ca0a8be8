/*
 * Drives the three machine scenes through the shared routine Work. Work presses the on button,
 * makes one wrong drop, then feeds both woods through. Each test then checks the button sprites
 * Work returns and the scene NextBtn loads.
 */
using Xunit;

public class MachineTests
{
    /// <summary>
    /// Starts the machine, drops Wood1 outside it (it snaps back), sends both woods through it, and
    /// returns what the button showed on and off.
    /// </summary>
    static (string, string) Work(Game game)
    {
        // The text from "show OnButton" right after the click is taken as the on state. The off
        // state is read only at the end, after both woods are through.
        var on = game.Do("wait 0.5", "click OnButton", "show OnButton");
        game.Do("wait 3.5", "drag Wood1 -5 1");
        // Wood1 was dropped away from the machine at -5,1, so it is expected back at its start
        // point.
        Game.At("Wood1", -5.82f, -2.5f);
        // PWood1 stays hidden because the wrong drop did not count.
        Assert.Equal(0, Game.Alpha("PWood1"));
        game.Do("drag Wood1 -1.7 -0.6", "wait 8", "drag Wood2 -1.7 -0.6", "wait 10");
        Assert.Equal(1, Game.Alpha("PPWood1"));
        Assert.Equal(1, Game.Alpha("PPWood2"));
        return (on, game.Do("show OnButton"));
    }

    [Fact]
    public void WoodSlabSendsBothWoodsThrough_NextBtnLoadsTheBuffing()
    {
        var game = new Game("4WoodSlab");
        var (on, off) = Work(game);
        Assert.Contains("sprite \"on (button)\"", on);
        Assert.Contains("sprite \"off (button)\"", off);
        Game.At("NextBtn", 3.37f, -0.13f);
        Assert.Contains("scene 6Buffering", game.Do("click NextBtn"));
    }

    [Fact]
    public void RoundSlabSendsBothWoodsThrough_NextBtnLoadsTheBaseballBuffing()
    {
        var game = new Game("5RoundSlab");
        // Here the sprites Work returns are not checked, only the scene that NextBtn loads.
        Work(game);
        Assert.Contains("scene 7BufferingBasebal", game.Do("click NextBtn"));
    }

    [Fact]
    public void PackingSendsBothWoodsThrough_NextBtnLoadsTheFinalScene()
    {
        var game = new Game("14BatPacking");
        var (on, off) = Work(game);
        Assert.Contains("sprite \"on liver\"", on);
        Assert.Contains("sprite \"off liver\"", off);
        Game.At("NextBtn", 2.37f, 0.11f);
        Assert.Contains("scene FinalScene", game.Do("click NextBtn"));
    }
}
