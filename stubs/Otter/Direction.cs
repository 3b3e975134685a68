// Stand-in for the Otter engine (headless, see README.md): the directions an Axis binding pushes.
namespace Otter
{
    public enum Direction
    {
        Up, Down, Left, Right
    }
}
