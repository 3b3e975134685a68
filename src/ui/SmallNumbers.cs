using Otter;

namespace AnimalHerderer.ui
{
    /// <summary>
    /// A character from the 5 by 5 glyph sheet, staying where it was put like StaticNumbers.
    /// </summary>
    class SmallNumbers : Numbers
    {
        public SmallNumbers(float x, float y, string c, Color color, float scale = 1, int layer = 0)
            : base(x, y, c, color, scale, layer, Assets.SMALLNUMBERS, 5, false)
        {
        }
    }
}
