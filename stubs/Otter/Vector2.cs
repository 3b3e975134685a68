// Stand-in for the Otter engine (headless, see README.md): a two-float vector.
namespace Otter
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
