using System.Text.RegularExpressions;

namespace AnimalHerderer.Tests
{
    public class ChatTests
    {
        static string[] Screens(string output)
        {
            return output.Split("screen LevelOne camera ");
        }

        [Fact]
        public void ReturnOpensSendsAndUpBringsTheLineBack()
        {
            // Return is pressed only on its first frame down, so a frame without it comes between;
            // the input frame leaves at the start of that frame.
            string[] screens = Screens(new GameRun().Play(
                "Return", "type hello", "screen", "Return", "", "screen", "Return", "Up", "screen"));

            Assert.Equal(3, Regex.Matches(screens[1], "\nUIBox ").Count);
            Assert.Contains("\nUIBox 378.3,666.3 | rectangle 250x44 Black\n", screens[1]);
            Assert.Contains("\nUIBox 379.3,667.3 | rectangle 248x42 Orange\n", screens[1]);
            Assert.Matches("\nTextInput [^|]+\\| text \"hello\\|?\"\n", screens[1]);

            Assert.DoesNotContain("\nUIBox ", screens[2]);
            Assert.Matches("\nTextInput [^|]+\\| text \"\"\n", screens[2]);
            Assert.Contains("-----\\nWanderfield | hello\\n\"", screens[2]);

            Assert.Matches("\nTextInput [^|]+\\| text \"hello\\|?\"\n", screens[3]);
        }

        [Fact]
        public void PageUpAndPageDownScrollTheLog()
        {
            // The log shows 10 lines (130 pixels of 12 pixel lines); 3 start lines and 8 sent
            // ones make 11, so the view follows the end, one line below the top.
            var lines = Enumerable.Range(1, 8).SelectMany(i => new[] { "Return", "type m" + i, "Return", "" });
            string[] screens = Screens(new GameRun().Play(
                lines.Concat(new[] { "Return", "screen", "PageUp", "screen", "PageDown", "screen" }).ToArray()));

            string top = "\nTextDisplayBox [^|]+\\| text \"CommandCenter \\| ";
            Assert.Matches(top + "Read all the things!\\\\n.*Wanderfield \\| m8\\\\n\"", screens[1]);
            Assert.Matches(top + "Chat Initialized!\\\\n.*Wanderfield \\| m7\\\\n\"", screens[2]);
            Assert.Matches(top + "Read all the things!\\\\n.*Wanderfield \\| m8\\\\n\"", screens[3]);
        }

        [Fact]
        public void TheLogFades200FramesAfterClosing()
        {
            // Opened at frame 151, when the fade counted from the start has 50 frames left.
            string[] screens = Screens(new GameRun().Play("150", "Return", "", "Return", "198", "screen", "2"));

            Assert.Matches("\nTextDisplayBox [^|]+\\| text \"[^\"]*\"\n", screens[1]);
            Assert.Contains("\nUIBoxMain ", screens[1]);
            Assert.Matches("\nTextDisplayBox [^|]+\\| text \"[^\"]*\" alpha 0\n", screens[2]);
            Assert.DoesNotContain("\nUIBoxMain ", screens[2]);
        }
    }
}
