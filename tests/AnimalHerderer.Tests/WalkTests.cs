using System.Globalization;
using System.Text.RegularExpressions;

namespace AnimalHerderer.Tests
{
    public class WalkTests
    {
        static float Number(Match match, int group)
        {
            return float.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void WallStopsThePlayerTheEdgesWrapAndTheCameraStaysInTheField()
        {
            string[] screens = new GameRun().Play("30 D", "screen", "264 A", "screen", "A", "150 W")
                .Split("screen LevelOne ");

            // The wall at x 800 stops the hitbox (offset 19, 13 wide) at 768; the camera follows.
            Assert.StartsWith("camera 418.3,240.3\n", screens[1]);
            Assert.Contains("\nPlayer 768,480 ", screens[1]);
            // At -24 the player has not passed the edge yet; the camera stops at the left.
            Assert.StartsWith("camera 0,240.3\n", screens[2]);
            Assert.Contains("\nPlayer -24,480 ", screens[2]);
            // One more step left wraps to 1431; then up to y 30, the camera at the right and top.
            Assert.StartsWith("camera 720,0\n", screens[3]);
            Assert.Contains("\nPlayer 1431,30 ", screens[3]);
        }

        [Fact]
        public void FollowingFoxComesWithin20PixelsOfThePlayer()
        {
            string screen = new GameRun().Play("40 S", "70");

            // The player walks down to 720,600; the fox starts at 740,480.
            Assert.Contains("\nPlayer 720,600 ", screen);
            var fox = Regex.Match(screen, "\nFFox ([-0-9.]+),([-0-9.]+) ");
            float dx = Number(fox, 1) - 720;
            float dy = Number(fox, 2) - 600;
            Assert.True(Math.Sqrt(dx * dx + dy * dy) <= 20, fox.Value);

            // The arrow keys are player three's, and do not move the fox.
            Assert.Contains("\nFFox 740,480 ", new GameRun().Play("2", "10 Up", "screen"));
        }
    }
}
