using Otter;

namespace AnimalHerderer.ui
{
    /// <summary>
    /// A Numbers character that stays where it was put instead of following the camera.
    /// </summary>
    class StaticNumbers : Numbers
    {
        public StaticNumbers(float x, float y, string c, Color color, float scale = 1, int layer = 0)
            : base(x, y, c, color, scale, layer, Assets.NUMBERS, 8, false)
        {
        }
    }
}
