/*
 * Runs a Score display inside the test process, next to an entity that changes Global.Score every
 * two frames. After each step the test checks which digit entities were printed at x 16, 24 and
 * 32.
 */
using AnimalHerderer.ui;
using Otter;

namespace AnimalHerderer.Tests
{
    public class HudTests
    {
        /// <summary>
        /// Sets Global.Score to the next of its scores every 2 frames.
        /// </summary>
        class ScoreSetter : Entity
        {
            /// <summary>
            /// Steps through one score after another and then stays on the last.
            /// </summary>
            long[] scores;

            public ScoreSetter(params long[] scores)
            {
                this.scores = scores;
            }

            public override void Update()
            {
                // Timer 1 or 2 gives index 0, 3 or 4 gives index 1, and 5 onward gives the last
                // index, which Math.Min holds for longer runs.
                Global.Score = scores[Math.Min(((int)Timer - 1) / 2, scores.Length - 1)];
            }
        }

        static string Digit(int x, string c)
        {
            return "\nNumbers " + x + ",14 | spritemap assets/gfx/ui/WhiteNumbers.png \"" + c + "\" 0\n";
        }

        [Fact]
        public void ScoreChangesRewriteTheDigits()
        {
            // Global is shared by every in-process test, so the score is reset before the scene
            // starts.
            Global.Score = 0;
            string[] screens = GameRun.PlayScene(() =>
            {
                var scene = new Scene();
                scene.Add(new ScoreSetter(20, 120, 20));
                scene.Add(new Score(16));
                return scene;
            }, "2", "screen", "2", "screen", "2").Split("screen Scene camera ");

            // After two frames 20 shows as "2" at 16 and "0" at 24, eight pixels apart.
            Assert.Contains(Digit(16, "2"), screens[1]);
            Assert.Contains(Digit(24, "0"), screens[1]);
            Assert.DoesNotContain("\nNumbers 32,", screens[1]);
            Assert.Contains(Digit(16, "1"), screens[2]);
            Assert.Contains(Digit(24, "2"), screens[2]);
            Assert.Contains(Digit(32, "0"), screens[2]);
            // Back to 20: the third place goes blank.
            Assert.Contains(Digit(16, "2"), screens[3]);
            Assert.Contains(Digit(24, "0"), screens[3]);
            Assert.Contains(Digit(32, ""), screens[3]);
        }
    }
}
