// Stand-in for the Otter engine (headless, see README.md): the mouse buttons.
namespace Otter
{
    public enum MouseButton
    {
        Left, Right, Middle, XButton1, XButton2, ButtonCount,
        Any = 1000
    }
}
