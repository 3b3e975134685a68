using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// A character of the pause menu pages, pinned to the camera. It is its own type so the pages
    /// can remove their words by type, and it is in group 100 so it updates while the game is
    /// paused.
    /// </summary>
    class PauseMenuNumbers : Numbers
    {
        public PauseMenuNumbers(float x, float y, string c, Color color, float scale, int layer)
            : base(x, y, c, color, scale, layer)
        {
            Group = 100;
        }
    }
}
