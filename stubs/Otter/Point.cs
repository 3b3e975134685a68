// Stand-in for the Otter engine (headless, see README.md): a whole-number point.
namespace Otter
{
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
