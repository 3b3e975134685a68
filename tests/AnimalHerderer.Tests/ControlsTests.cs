namespace AnimalHerderer.Tests
{
    public class ControlsTests
    {
        // Escape, S, Return: the controls page, its words on the second frame, the cursor on Up.
        static readonly string[] OpenControls = { "2", "Escape", "2", "S", "", "Return", "2" };

        static string Row(string screen, string y, string type = "PauseMenuNumbers")
        {
            return PauseMenuTests.Row(screen, y, type);
        }

        [Fact]
        public void RebindingUpToTheUpArrowIsSavedShownAndReadAtTheNextStart()
        {
            var run = new GameRun();
            string[] screens = run.Play(OpenControls.Concat(new[]
            {
                "screen", "Return", "2", "screen",
                // The prompt reads input only after 5 frames. Then Down (a row lower) to F13.
                "5", "Up", "2", "S", "", "Return", "5", "F13", "2", "screen",
                "Escape", "2", "10 Up", "screen", "10 W",
            }).ToArray()).Split("screen LevelOne");

            Assert.Equal("Controller Options: ", Row(screens[1], "350.3"));
            Assert.Equal("Up:   Key.W", Row(screens[1], "410.3"));
            Assert.Equal("Press any Key or Button: ", Row(screens[2], "440.3", "PressKeyNumbers"));
            Assert.Equal("Up", Row(screens[2], "390.3", "PressKeyNumbers"));
            Assert.Equal("Up:   Key.Up", Row(screens[3], "410.3"));
            Assert.Equal("Down: Key.F13", Row(screens[3], "430.3"));
            Assert.Contains("P1Up=Key.Up\n", run.Saved("Player"));
            Assert.Contains("P1Down=Key.F13\n", run.Saved("Player"));
            Assert.Contains("PPUp=Key.Up\n", run.Saved("PausePerson"));
            Assert.Contains("PPDown=Key.F13\n", run.Saved("PausePerson"));
            // Up walks 30 up; W then walks no more.
            Assert.Contains("\nPlayer 720,450 ", screens[4]);
            Assert.Contains("\nPlayer 720,450 ", screens[5]);

            // The next start reads the saved bindings back.
            screens = run.Play("2", "10 Up", "screen", "10 F13").Split("screen LevelOne");

            Assert.Contains("\nPlayer 720,450 ", screens[1]);
            Assert.Contains("\nPlayer 720,480 ", screens[2]);
        }

        [Fact]
        public void MouseAndPadButtonsRebindAndAreReadAtTheNextStart()
        {
            var run = new GameRun();
            string[] screens = run.Play(OpenControls.Concat(new[]
            {
                "Return", "5", "Mouse.Left", "2",
                "S", "", "Return", "5", "Joy0.Button0", "2", "screen",
                "Escape", "2", "10 Mouse.Left", "screen", "10 Joy0.Button0",
            }).ToArray()).Split("screen LevelOne");

            Assert.Equal("Up:   MouseButton.Left", Row(screens[1], "410.3"));
            Assert.Equal("Down: JoyButtonA", Row(screens[1], "430.3"));
            Assert.Contains("P1Up=MouseButton.Left\nP1Down=JoyButtonA\n", run.Saved("Player"));
            Assert.Contains("P1JoystickNumber=0", run.Saved("Player"));
            Assert.Contains("PPUp=MouseButton.Left\nPPDown=JoyButtonA\n", run.Saved("PausePerson"));
            Assert.Contains("\nPlayer 720,450 ", screens[2]);
            Assert.Contains("\nPlayer 720,480 ", screens[3]);

            // The next start binds them to the menu's up and down: the bubble moves down and up.
            screens = run.Play("2", "Escape", "", "Joy0.Button0", "screen", "Mouse.Left").Split("screen LevelOne");

            Assert.Contains("\nPauseMenuBubble 625.3,458.3 ", screens[1]);
            Assert.Contains("\nPauseMenuBubble 625.3,438.3 ", screens[2]);
        }

        [Fact]
        public void SetP1ToDefaultsRestoresW()
        {
            var run = new GameRun();
            // Up is rebound in one pause, the defaults set in the next.
            string[] screens = run.Play(OpenControls.Concat(new[] { "Return", "5", "Up", "2", "Escape", "2" })
                .Concat(OpenControls).Concat(new[]
            {
                // Up, now the menu's up too, goes from the top row to Go Back, then to Defaults.
                "Up", "", "Up", "", "Return", "2", "screen",
                // W moves the cursor up to the Escape row again.
                "W", "screen", "Escape", "2", "10 W", "screen", "10 Up", "screen",
                // The main page opens again, though the rebinding left its close flag set.
                "Escape", "2",
            }).ToArray()).Split("screen LevelOne");

            Assert.Equal("Up:   Key.W", Row(screens[1], "410.3"));
            Assert.Contains("P1Up=Key.W\n", run.Saved("Player"));
            Assert.Contains("PPUp=Key.W\n", run.Saved("PausePerson"));
            Assert.Contains("\nPauseMenuBubble 385.3,558.3 ", screens[2]);
            Assert.Contains("\nPlayer 720,450 ", screens[3]);
            Assert.Contains("\nPlayer 720,450 ", screens[4]);
            Assert.Equal("Audio Options", Row(screens[5], "400.3"));
        }
    }
}
