/*
 * Runs one-entity scenes through GameRun.PlayScene to check game helpers that call into the
 * engine: requested sounds, screen shake, forced button and axis presses, colour swapping and the
 * game-over banner blink. A Caller entity runs a test's delegate on each of its updates, so a test
 * can act when Timer reaches a chosen value. The delegates record what they see, update by update,
 * into captured locals, and each test checks that record or the printed output. Static game state
 * outlives a test, so each test first sets the values it relies on.
 */
using AnimalHerderer.ui;
using AnimalHerderer.Utility;
using Otter;

namespace AnimalHerderer.Tests
{
    public class EngineCallTests
    {
        /// <summary>
        /// Makes the call in each of its updates.
        /// </summary>
        class Caller : Entity
        {
            Action<Caller> call;

            public Caller(Action<Caller> call)
            {
                this.call = call;
            }

            public override void Update()
            {
                call(this);
            }
        }

        /// <summary>
        /// The scene holds only the given entity, so the updates and printed lines come from it
        /// alone.
        /// </summary>
        static Scene With(Entity entity)
        {
            var scene = new Scene();
            scene.Add(entity);
            return scene;
        }

        [Fact]
        public void RequestedSoundGoesToItsNextCopyWhilePlaying()
        {
            // Volume and the sound switch are static and another test may have changed them, so
            // both are set before the run; the printed volume is Volume times GlobalVolume.
            Sound.GlobalVolume = 1;
            SoundManager.isSoundEnabled = true;

            // At the 30th frame a blip played by an earlier test has surely ended.
            string output = GameRun.PlayScene(() => With(new Caller(c =>
            {
                if (c.Timer == 30)
                {
                    SoundManager.PlayRequestedSound("_blip");
                    SoundManager.PlayRequestedSound("_blip");
                    SoundManager.PlayRequestedSound("_noSuchSound");
                }
            })), "31");

            // The unknown name prints nothing, and the second blip goes to the next copy at 0.9
            // because the first copy still counts as playing.
            Assert.StartsWith("sound assets/sfx/blip.ogg 1\nsound assets/sfx/blip.ogg 0.9\nscreen Scene ", output);
        }

        [Fact]
        public void ShakeScreenMakesFourBurstsOfThreeFramesAndEndsOnThePlayer()
        {
            // The shake flag, a burst count of 0 and a camera timer of 3 are static, so they are
            // set to start the shake from a known point.
            Global.IsScreenShake = true;
            Global.ShakeBurstsDone = 0;
            Global.CameraTimer = 3;
            Global.PlayerX = 1000;
            Global.PlayerY = 700;
            Global.cam = new Camera(100, 2);
            string bursts = "";
            bool moved = false;

            string output = GameRun.PlayScene(() =>
            {
                // The camera starts on the player; the shake moves it off and puts it back.
                Scene scene = With(Global.cam);
                scene.CameraX = 640;
                scene.CameraY = 460;
                scene.Add(new Caller(c =>
                {
                    Shared.ShakeScreen(c.Scene);
                    moved |= c.Scene.CameraX != 640 || c.Scene.CameraY != 460;
                    // The bursts finished after each call, "!" once the flag is cleared.
                    bursts += Global.ShakeBurstsDone + (Global.IsScreenShake ? "" : "!");
                }));
                return scene;
            }, "13");

            // There is one entry per update: the count stays 0 for two updates, then 1, 2 and 3
            // each last three updates, and the count reaches 4 with the flag cleared.
            Assert.Equal("001112223334!4!", bursts);
            Assert.True(moved);
            // Back where the camera centres the player, not at the map's corner.
            Assert.Contains("screen Scene camera 640,460\n", output);
        }

        [Fact]
        public void PressHoldsButtonsAndAxesForTheFrames()
        {
            var button = new Button();
            Axis x = new Axis(), y = new Axis(), xy = new Axis();
            var frames = new List<string>();

            GameRun.PlayScene(() => With(new Caller(c =>
            {
                if (c.Timer == 1)
                {
                    Global.GAME.Coroutine.Start(button.Press(3));
                    Global.GAME.Coroutine.Start(x.PressX(1, 3));
                    Global.GAME.Coroutine.Start(y.PressY(-1, 3));
                    Global.GAME.Coroutine.Start(xy.Press(-1, 1, 3));
                }
                frames.Add(FormattableString.Invariant($"{button.Down} {x.X},{x.Y} {y.X},{y.Y} {xy.X},{xy.Y}"));
            })), "6");

            // The routines start at frame 2; a forced button reads down from the frame after.
            Assert.Equal(new[]
            {
                "False 0,0 0,0 0,0",
                "False 1,0 0,-1 -1,1",
                "True 1,0 0,-1 -1,1",
                "True 1,0 0,-1 -1,1",
                "True 0,0 0,0 0,0",
                "False 0,0 0,0 0,0",
            }, frames);
        }

        [Fact]
        public void ColorChangerSwapsEveryRateOfChangeCalls()
        {
            string colours = "";

            GameRun.PlayScene(() => With(new Caller(c =>
            {
                Global.ColorChanger(c, Color.Red, Color.Blue, 2);
                // Only red is tested for, so the white rectangle the entity starts with also
                // records as B.
                colours += c.Graphic.Color == Color.Red ? "R" : "B";
            })
            {
                Graphic = Image.CreateRectangle(1, 1)
            }), "9");

            // The first swap waits for the countdown of 3 the game starts with.
            Assert.Equal("BBBRRBBRR", colours);
        }

        [Fact]
        public void GameOverBannerBlinksEvery10Updates()
        {
            string output = GameRun.PlayScene(() => With(new GameOver(10, 20)), "9", "screen", "1", "screen", "10");

            string banner = "GameOver 10,20 | spritemap assets/gfx/ui/GameOver.png \"main\" ";
            // The three screens come after 9, 10 and 20 updates. The first character after each
            // banner is its frame index, so the frame changes at 10 and changes back at 20.
            Assert.Equal(new[] { "0", "1", "0" }, output.Split(banner).Skip(1).Select(s => s.Substring(0, 1)));
        }
    }
}
