using System.Globalization;

// Stand-in for the Otter engine (headless, see README.md): an RGBA colour; the screen print names
// the colours the game uses.
namespace Otter
{
    public class Color
    {
        public float R, G, B, A;

        public Color(float r, float g, float b, float a = 1)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static Color White { get { return new Color(1, 1, 1); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Red { get { return new Color(1, 0, 0); } }
        public static Color Green { get { return new Color(0, 1, 0); } }
        public static Color Blue { get { return new Color(0, 0, 1); } }
        public static Color Cyan { get { return new Color(0, 1, 1); } }
        public static Color Magenta { get { return new Color(1, 0, 1); } }
        public static Color Orange { get { return new Color(1, 0.5f, 0); } }
        public static Color Random { get { return new Color(Rand.Int(0, 256) / 255f, Rand.Int(0, 256) / 255f, Rand.Int(0, 256) / 255f); } }

        public static bool operator ==(Color a, Color b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
        }

        public static bool operator !=(Color a, Color b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return (R, G, B, A).GetHashCode();
        }

        public override string ToString()
        {
            foreach (var name in new[] { "White", "Black", "Red", "Green", "Blue", "Cyan", "Magenta", "Orange" })
            {
                if (this == (Color)typeof(Color).GetProperty(name).GetValue(null))
                {
                    return name;
                }
            }
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", (int)(R * 255), (int)(G * 255), (int)(B * 255));
        }
    }
}
