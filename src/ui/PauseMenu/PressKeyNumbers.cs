using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// A character of PressKeyMessage, pinned to the camera. It is its own type so closing the
    /// prompt leaves the words of the page beneath it in place.
    /// </summary>
    class PressKeyNumbers : Numbers
    {
        public PressKeyNumbers(float x, float y, string c, Color color, float scale, int layer)
            : base(x, y, c, color, scale, layer)
        {
            Group = 100;
        }
    }
}
