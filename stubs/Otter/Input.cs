using System;
using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): what is held down in the current
// frame, as read from the frame line of standard input (see Game.Start).
namespace Otter
{
    public class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> heldBefore = new HashSet<string>();

        public static string KeyString = "";
        public static Key LastKey = Key.Unknown;
        public static MouseButton LastMouseButton = MouseButton.Left;
        public static int MouseWheelDelta = 0;
        /// <summary>
        /// In this stub this is fixed at 4, whereas the engine reports the number of joysticks
        /// actually connected.
        /// </summary>
        public static int JoysticksConnected = 4;
        public static int[] LastButton = { -1, -1, -1, -1 };

        /// <summary>
        /// Starts a frame with these inputs held: key names ("W"), "Mouse.Left", "Wheel.Up",
        /// "Joy0.Button3", "Joy1.Axis6".
        /// </summary>
        internal static void BeginFrame(IEnumerable<string> inputs, string typed = "")
        {
            heldBefore = held;
            held = new HashSet<string>();
            MouseWheelDelta = 0;
            foreach (var input in inputs)
            {
                if (input == "Wheel.Up")
                {
                    MouseWheelDelta = 1;
                }
                else if (input == "Wheel.Down")
                {
                    MouseWheelDelta = -1;
                }
                else if (Enum.TryParse(input, out Key key) && key != Key.Any && Enum.IsDefined(key) || input.StartsWith("Mouse.") || input.StartsWith("Joy"))
                {
                    held.Add(input);
                }
                else
                {
                    throw new ArgumentException("unknown input in frame line: " + input);
                }
            }
            KeyString += typed;

            foreach (var input in held)
            {
                if (heldBefore.Contains(input))
                {
                    continue;
                }
                if (input.StartsWith("Mouse."))
                {
                    LastMouseButton = Enum.Parse<MouseButton>(input.Substring(6));
                }
                else if (input.StartsWith("Joy"))
                {
                    int joystick = int.Parse(input.Substring(3, input.IndexOf('.') - 3));
                    string part = input.Substring(input.IndexOf('.') + 1);
                    LastButton[joystick] = part.StartsWith("Axis") ? 100 + int.Parse(part.Substring(4)) : int.Parse(part.Substring(6));
                }
                else
                {
                    LastKey = Enum.Parse<Key>(input);
                }
            }
            Button.UpdateAll();
        }

        static bool Pressed(string input)
        {
            return held.Contains(input) && !heldBefore.Contains(input);
        }

        static bool AnyPressed(string prefix, bool keys)
        {
            foreach (var input in held)
            {
                bool isKey = !input.StartsWith("Mouse.") && !input.StartsWith("Joy");
                if (!heldBefore.Contains(input) && (keys ? isKey : input.StartsWith(prefix)))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool KeyDown(Key key)
        {
            return held.Contains(key.ToString());
        }

        public static bool KeyPressed(Key key)
        {
            return key == Key.Any ? AnyPressed("", true) : Pressed(key.ToString());
        }

        public static bool MouseButtonDown(MouseButton button)
        {
            return held.Contains("Mouse." + button);
        }

        public static bool MouseButtonPressed(MouseButton button)
        {
            return button == MouseButton.Any ? AnyPressed("Mouse.", false) : Pressed("Mouse." + button);
        }

        /// <summary>
        /// A pad button, or with a number of 100 or more the pad axis number - 100 pushed.
        /// </summary>
        public static bool ButtonDown(int button, int joystick)
        {
            return held.Contains(button >= 100 ? "Joy" + joystick + ".Axis" + (button - 100) : "Joy" + joystick + ".Button" + button);
        }
    }
}
