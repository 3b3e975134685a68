using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): a virtual button bound to keys, mouse
// buttons, pad buttons and axes, or other buttons. Its state is taken once a frame, at the
// frame's start.
namespace Otter
{
    public class Button
    {
        static List<Button> all = new List<Button>();

        List<Key> keys = new List<Key>();
        List<MouseButton> mouseButtons = new List<MouseButton>();
        List<(int button, int joystick)> joyButtons = new List<(int, int)>();
        List<Button> buttons = new List<Button>();
        bool? forced;
        bool down, downBefore;

        public Button()
        {
            all.Add(this);
        }

        internal static void UpdateAll()
        {
            foreach (var button in all)
            {
                button.downBefore = button.down;
                button.down = button.IsHeld();
            }
        }

        bool IsHeld()
        {
            if (forced.HasValue)
            {
                return forced.Value;
            }
            return keys.Exists(Input.KeyDown) || mouseButtons.Exists(Input.MouseButtonDown)
                || joyButtons.Exists(j => Input.ButtonDown(j.button, j.joystick)) || buttons.Exists(b => b.IsHeld());
        }

        public bool Down { get { return down; } }
        public bool Pressed { get { return down && !downBefore; } }
        public bool Released { get { return !down && downBefore; } }

        public Button AddKey(params Key[] keys)
        {
            this.keys.AddRange(keys);
            return this;
        }

        public Button AddMouseButton(params MouseButton[] buttons)
        {
            mouseButtons.AddRange(buttons);
            return this;
        }

        /// <summary>
        /// A pad button, or with a number of 100 or more the pad axis number - 100 pushed.
        /// </summary>
        public Button AddButton(int button, int joystick = 0)
        {
            joyButtons.Add((button, joystick));
            return this;
        }

        public Button AddButton(Button button)
        {
            buttons.Add(button);
            return this;
        }

        public void Clear()
        {
            keys.Clear();
            mouseButtons.Clear();
            joyButtons.Clear();
            buttons.Clear();
        }

        /// <summary>
        /// Holds the button in this state from the next frame until ReleaseState.
        /// </summary>
        public void ForceState(bool state)
        {
            forced = state;
        }

        public void ReleaseState()
        {
            forced = null;
        }
    }
}
