// Stand-in for the Otter engine (headless, see README.md): a part of an entity that updates with
// it.
namespace Otter
{
    public class Component
    {
        public Entity Entity;

        public virtual void Added()
        {
        }

        public virtual void Update()
        {
        }
    }
}
