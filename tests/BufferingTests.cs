/*
 * Runs each buffering scene from a click on ButtonsOn. The machine sound and the on sprite come
 * first. Eight seconds later both slices show the "before cleaning" sprite and the button is off,
 * and NextBtn, once in place, loads the given next scene.
 */
using System.Text.RegularExpressions;
using Xunit;

public class BufferingTests
{
    [Theory]
    [InlineData("6Buffering", "8LineBat")]
    [InlineData("7BufferingBasebal", "15BaseCut")]
    public void BothSlicesPassTheBuffer_ThenTheMachineStopsAndNextBtnComesIn(string scene, string next)
    {
        var game = new Game(scene);
        var output = game.Do("wait 0.5", "click ButtonsOn", "show ButtonsOn");
        Assert.Contains("sound MachineSound", output);
        Assert.Contains("sprite \"on button\"", output);
        var slices = game.Do("wait 8", "show Slice1", "show Slice2");
        Assert.Equal(2, Regex.Matches(slices, "sprite \"before cleaning\"").Count);
        Assert.Contains("sprite \"off button\"", game.Do("show ButtonsOn"));
        Game.At("NextBtn", 3.37f, -0.13f);
        Assert.Contains("scene " + next, game.Do("click NextBtn"));
    }
}
