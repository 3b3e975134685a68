/*
 * Runs the title, win and lose scenes inside the test process through GameRun.PlayScene and checks
 * what they printed. Row rebuilds a text line from the one-character spritemap entities printed at
 * a given y. The win test first sets the player globals to values that differ from their defaults,
 * so the reset triggered by Return is visible.
 */
using System.Text.RegularExpressions;
using AnimalHerderer.scenes;

namespace AnimalHerderer.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// The characters of the given type on the row at y, in the order they stand.
        /// </summary>
        static string Row(string screen, string type, int y)
        {
            // Only whole-number x positions match, which these screens use because their camera
            // sits at the origin. The single-character capture also takes spaces, so "By Renrovan"
            // keeps its gap.
            var glyphs = Regex.Matches(screen, "\n" + type + " \\d+," + y + " \\| spritemap \\S+ \"(.)\" 0");
            return string.Concat(glyphs.Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void TitleScreenShowsItsLinesAndReturnStartsLevelOne()
        {
            // Each frame queues a new set of characters; after 2 frames one set has joined.
            string output = GameRun.PlayScene(() => new TitleScreen(), "2", "screen", "Return", "");

            Assert.StartsWith("screen TitleScreen ", output);
            Assert.Equal("By Renrovan", Row(output, "StaticNumbers", 370));
            Assert.Equal("Press Enter to Start!", Row(output, "StaticNumbers", 420));
            Assert.Equal("AnimalHerderer v0001", Row(output, "SmallNumbers", 460));
            // Places the version's last character, "1", at x 595.
            Assert.Contains("\nSmallNumbers 595,460 | spritemap assets/gfx/ui/SmallWhiteNumbers.png \"1\" 0\n", output);
            Assert.Contains("\nscreen LevelOne camera ", output);
        }

        [Fact]
        public void WinScreenShowsHealthAndReturnResetsThePlayer()
        {
            // Values unlike the defaults that Return restores, so the reset shows in every field.
            Global.PlayerHealth = 123;
            Global.PlayerX = 40;
            Global.PlayerY = 50;
            Global.PlayerSpeed = 3;
            Global.PlayerCurrentAnim = "dance";

            string output = GameRun.PlayScene(() => new WinScreen(), "screen", "Return", "");

            Assert.Contains("\nScene text \"You had this much health left: 123\"\n", output);
            Assert.Contains("\nscreen TitleScreen ", output);
            // After the reset the player is at 0,0 with speed 1, health 500 and no current
            // animation.
            Assert.Equal((0f, 0f, 1f, 500, ""), (Global.PlayerX, Global.PlayerY, Global.PlayerSpeed, Global.PlayerHealth, Global.PlayerCurrentAnim));
        }

        [Fact]
        public void LoseScreenShowsScoreAndReturnGoesToTitle()
        {
            // The lose screen prints Global.Score in the digit row at y 14.
            Global.Score = 42;

            string output = GameRun.PlayScene(() => new LoseScreen(), "1", "screen", "Return", "");

            Assert.Equal("You Lost!", Row(output, "Numbers", 110));
            Assert.Equal("PUSH START", Row(output, "Numbers", 310));
            // 42 is written as "4" at 16 and "2" at 24.
            Assert.Equal("42", Row(output, "Numbers", 14));
            Assert.Contains("\nNumbers 24,14 | spritemap assets/gfx/ui/WhiteNumbers.png \"2\" 0\n", output);
            Assert.Contains("\nscreen TitleScreen ", output);
        }
    }
}
