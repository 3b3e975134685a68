using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): a two-way direction read from keys,
// mouse buttons and pad buttons bound to Up, Down, Left and Right; X and Y are -1, 0 or 1.
namespace Otter
{
    public class Axis : Component
    {
        Dictionary<Direction, Button> directions = new Dictionary<Direction, Button>();
        float? forcedX, forcedY;

        public Axis()
        {
            foreach (Direction d in new[] { Direction.Up, Direction.Down, Direction.Left, Direction.Right })
            {
                directions[d] = new Button();
            }
        }

        public static Axis CreateArrowKeys()
        {
            return new Axis().AddKey(Key.Up, Direction.Up).AddKey(Key.Down, Direction.Down)
                .AddKey(Key.Left, Direction.Left).AddKey(Key.Right, Direction.Right);
        }

        public Axis AddKey(Key key, Direction direction)
        {
            directions[direction].AddKey(key);
            return this;
        }

        public Axis AddMouseButton(MouseButton button, Direction direction)
        {
            directions[direction].AddMouseButton(button);
            return this;
        }

        /// <summary>
        /// A pad button, or with a number of 100 or more the pad axis number - 100 pushed.
        /// </summary>
        public Axis AddButton(int button, Direction direction, int joystick = 0)
        {
            directions[direction].AddButton(button, joystick);
            return this;
        }

        public float X
        {
            get { return forcedX ?? (directions[Direction.Right].Down ? 1 : 0) - (directions[Direction.Left].Down ? 1 : 0); }
        }

        public float Y
        {
            get { return forcedY ?? (directions[Direction.Down].Down ? 1 : 0) - (directions[Direction.Up].Down ? 1 : 0); }
        }

        public void ForceState(float x, float y)
        {
            forcedX = x;
            forcedY = y;
        }

        public void ForceStateX(float x)
        {
            forcedX = x;
        }

        public void ForceStateY(float y)
        {
            forcedY = y;
        }

        public void ReleaseState()
        {
            forcedX = null;
            forcedY = null;
        }
    }
}
