// Stand-in for the Otter engine (headless, see README.md): the speed limit of a BasicMovement.
namespace Otter
{
    public class Speed
    {
        public float MaxX;
        public float MaxY;

        public Speed(float max) : this(max, max)
        {
        }

        public Speed(float maxX, float maxY)
        {
            MaxX = maxX;
            MaxY = maxY;
        }
    }
}
