// Stand-in for the Otter engine (headless, see README.md): the box an entity's SetHitbox makes.
namespace Otter
{
    public class BoxCollider : Collider
    {
        public BoxCollider(int width, int height, params int[] tags) : base(width, height, tags)
        {
        }
    }
}
