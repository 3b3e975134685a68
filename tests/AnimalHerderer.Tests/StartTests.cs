/*
 * Starts the built game for two frames and checks the first LevelOne screen. It looks for the
 * player at its spawn, 100 foxes, the following fox, the camera, the pause person, the HUD digits
 * and the chat log's opening text.
 */
using System.Text.RegularExpressions;

namespace AnimalHerderer.Tests
{
    public class StartTests
    {
        [Fact]
        public void LevelOneComesUp()
        {
            // Two frames let the camera settle at 370.3,240.3, and every HUD position below is
            // that offset plus a fixed place.
            string screen = new GameRun().Play("2");

            Assert.StartsWith("screen LevelOne camera ", screen);
            Assert.Contains("\nPlayer 720,480 | spritemap assets/gfx/Player/Player.png", screen);
            // The space after "Fox" keeps the FFox line out of the count.
            Assert.Equal(100, Regex.Matches(screen, "\nFox ").Count);
            Assert.Contains("\nFFox ", screen);
            Assert.Contains("\nCamera ", screen);
            Assert.Contains("\nPausePerson ", screen);
            // The level digits "01" at 351 and 358 from the camera, the score's "0" at 16, the
            // lives' "0" at 6.
            Assert.Matches("\nNumbers 721.3,254.3 \\| spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screen);
            // 370.3 + 358 gives 728.3; y 254.3 is 240.3 + 14.
            Assert.Matches("\nNumbers 728.3,254.3 \\| spritemap assets/gfx/ui/WhiteNumbers.png \"1\"", screen);
            Assert.Matches("\nNumbers 386.3,254.3 \\| spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screen);
            // The lives digit at 6,462 from the camera: 376.3 and 702.3.
            Assert.Matches("\nNumbers 376.3,702.3 \\| spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screen);
            // The \\n sequences match the log's line breaks as the game prints them, as
            // backslash-n pairs.
            Assert.Contains("text \"CommandCenter | Chat Initialized!\\nCommandCenter | Read all the things!\\n-------------------------------------\\n\"", screen);
        }
    }
}
