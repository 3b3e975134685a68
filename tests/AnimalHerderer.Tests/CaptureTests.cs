using System.Text.RegularExpressions;

namespace AnimalHerderer.Tests
{
    public class CaptureTests
    {
        [Fact]
        public void DanceOverNoFoxFailsToCapture()
        {
            string screen = new GameRun().Play("R", "240");

            Assert.Contains("1\n2\n3\nyou've completed the dance routine!\n", screen);
            Assert.Contains("\nfailed to capture\nsound assets/sfx/Bump.ogg 1\n", screen);
            Assert.DoesNotContain("WahLaLaLup", screen);
            Assert.Equal(100, Regex.Matches(screen, "\nFox ").Count);
            // The score digits start at x 16 from the camera (370.3): still one "0".
            Assert.Contains("\nNumbers 386.3,254.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screen);
            Assert.DoesNotContain("\nNumbers 394.3,", screen);
        }

        [Fact]
        public void DanceOverAFoxCapturesItAndTheRingShowsItsLastFrame()
        {
            // 30 S brings the player to 720,570, whose detector covers the fox at 703,608. The
            // ring comes on frame 263 and shows its last index 8 on frames 294 and 295.
            string[] screens = new GameRun().Play("30 S", "R", "263", "screen", "2")
                .Split("screen LevelOne camera ");

            Assert.Contains("\nsound assets/sfx/WahLaLaLup.ogg 1\n", screens[0]);
            Assert.DoesNotContain("failed to capture", screens[0]);
            Assert.Contains("\nConversionRing 703,608 | spritemap assets/gfx/player/failedRing.png \"brrring\" 8\n", screens[1]);
            // The score 100 at x 16, 24, 32 and y 14 from the camera 370.3,330.3.
            Assert.Contains("\nNumbers 386.3,344.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"1\"", screens[1]);
            Assert.Contains("\nNumbers 394.3,344.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screens[1]);
            Assert.Contains("\nNumbers 402.3,344.3 | spritemap assets/gfx/ui/WhiteNumbers.png \"0\"", screens[1]);
            Assert.DoesNotContain("\nFox 703,608 ", screens[1]);
            Assert.Equal(99, Regex.Matches(screens[1], "\nFox ").Count);
            Assert.DoesNotContain("\nConversionRing ", screens[2]);
        }
    }
}
