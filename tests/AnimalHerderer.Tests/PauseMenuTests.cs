using System.Text.RegularExpressions;

namespace AnimalHerderer.Tests
{
    public class PauseMenuTests
    {
        // The characters of one menu row (one entity each, at height y) joined left to right.
        internal static string Row(string screen, string y, string type = "PauseMenuNumbers")
        {
            var characters = Regex.Matches(screen, "\n" + type + " [0-9.]+," + y + " \\| spritemap \\S+ \"(.)\"");
            return string.Concat(characters.Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void EscapeOpensTheMenuAndResumeEscapeAndQuitLeaveIt()
        {
            // The camera settles in 2 frames; a page's words join on the second frame after it
            // opens. A key held on consecutive lines is pressed once, hence the empty lines.
            string[] screens = new GameRun().Play(
                "2", "Escape", "2", "screen",
                "S", "screen",
                "", "S", "", "Return", "2", "10 W", "screen",
                "Escape", "2", "Escape", "10 W", "screen",
                // W on the top row wraps to Quit; the game ends before the last screen line.
                "Escape", "", "W", "", "Return", "10 W", "screen").Split("screen LevelOne");

            Assert.Contains("sound assets/sfx/open.ogg 1\n", screens[0]);
            Assert.Equal("Audio Options", Row(screens[1], "430.3"));
            Assert.Equal("Control Options", Row(screens[1], "450.3"));
            Assert.Equal("Resume", Row(screens[1], "470.3"));
            Assert.Equal("Quit", Row(screens[1], "490.3"));
            Assert.Contains("\nPauseMenuBubble 625.3,438.3 ", screens[1]);
            Assert.Contains("\nsound assets/sfx/blip.ogg 1\n", screens[1]);
            Assert.Contains("\nPauseMenuBubble 625.3,458.3 ", screens[2]);
            // Resume closes the menu and the player walks up 30.
            Assert.Contains("\nsound assets/sfx/Close.ogg 1\n", screens[2]);
            Assert.Contains("\nPlayer 720,450 ", screens[3]);
            Assert.DoesNotContain("\nPauseMenu", screens[3]);
            // Escape closes it too.
            Assert.Contains("\nPlayer 720,420 ", screens[4]);
            Assert.DoesNotContain("\nPauseMenu", screens[4]);
            Assert.Equal(6, screens.Length);
        }

        [Fact]
        public void AudioPageTurnsSoundAndMusicOffAndOnAndBackReturns()
        {
            string[] screens = new GameRun().Play(
                "2", "Escape", "2", "Return", "2", "screen",
                // Sound off, then S moves to Music with a silent blip.
                "Return", "2", "screen", "S",
                "", "Return", "2", "screen",
                // Music on, W back to Sound, sound on.
                "Return", "2", "W", "", "Return", "2", "screen",
                "S", "", "S", "", "Return", "2").Split("screen LevelOne");

            Assert.Equal("Sound", Row(screens[1], "430.3"));
            Assert.Equal("Music", Row(screens[1], "450.3"));
            Assert.Equal("Back", Row(screens[1], "470.3"));
            Assert.Equal("", Row(screens[1], "490.3"));
            Assert.DoesNotMatch("\nPauseMenu(Audio|Music)X ", screens[1]);
            Assert.Contains("\nPauseMenuAudioX 827.3,440.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"X\"", screens[2]);
            Assert.Contains("\nsound assets/sfx/blip.ogg 0\n", screens[2]);
            Assert.Contains("\nPauseMenuMusicX 827.3,460.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"X\"", screens[3]);
            Assert.DoesNotMatch("\nPauseMenu(Audio|Music)X ", screens[4]);
            Assert.Matches("\nsound assets/sfx/blip.ogg (1|0\\.[0-9]+)\n", screens[4]);
            Assert.DoesNotContain("\nsound assets/sfx/blip.ogg 0\n", screens[4]);
            // Back: the main page again.
            Assert.Equal("Audio Options", Row(screens[5], "430.3"));
            Assert.Equal("Quit", Row(screens[5], "490.3"));
            Assert.DoesNotContain("\nPauseMenuAudioOptions", screens[5]);
        }
    }
}
