/*
 * Feeds a script of typed commands to Program.Run and compares every printed line. Each command
 * ends with a state line showing score, money, state, magic effects and rate, scroll and popups.
 * Some commands print a sound, a URL or a scene load before it.
 */
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void TypedCommandsReachTheSceneAndEachPrintsWhatTheScreenShows()
    {
        // "home" loads scene 1, so state lines from then on end in " | scene 1".
        string output = Log.Of(() => Program.Run(new StringReader("scroll 1\ntouch\ntouch\nclick\nrate\nyes\nno\nscroll\nhome\n")));
        Assert.EndsWith(" | scene 1", output.TrimEnd());
        // another test may have loaded scene 1 before
        string[] lines = output.Replace(" | scene 1", "").Replace("\r", "").TrimEnd().Split('\n');
        // In order: scroll 1 picks Ice; the first touch starts play at score 0, rate 2; the second
        // scores 1, rate 4; click opens magic; rate puts rate in front; yes plays a sound and
        // opens the URL but keeps the popups; no closes rate; a bare scroll prints the usage line.
        Assert.Equal(new[]
        {
            "score - | money 0 | eStandBy | Fire 2/7 effects, rate 20 | scroll 0 eFire locked | popups: none",
            "score - | money 0 | eStandBy | Ice 2/14 effects, rate 20 | scroll 1 eIce locked | popups: none",
            "Sound: Touch_1 (volume 1)",
            "score 0 | money 0 | eGame | Ice 2/14 effects, rate 2 | scroll 1 eIce locked | popups: none",
            "Sound: Touch_1 (volume 1)",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: none",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: magic",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: rate, magic",
            "Sound: button (volume 1)",
            "OpenURL: https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: rate, magic",
            "Sound: button (volume 1)",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: magic",
            "commands: scroll N (0-10), click, touch, rate, yes, no, home, wait S",
            "LoadScene: 1",
            "score 1 | money 0 | eGame | Ice 2/14 effects, rate 4 | scroll 1 eIce locked | popups: magic",
        }, lines);
    }
}
