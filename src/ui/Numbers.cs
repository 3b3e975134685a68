using Otter;

namespace AnimalHerderer.ui
{
    /// <summary>
    /// One character of text, kept at its screen position x, y from the camera. The glyph follows
    /// the public field c on every update, so changing c changes the character shown.
    /// </summary>
    class Numbers : Entity
    {
        public string c;

        private Spritemap<string> _spriteMap;
        private float _x;
        private float _y;
        private bool _followsCamera;

        public Numbers(float x, float y, string c, Color color, float scale = 1, int layer = 0)
            : this(x, y, c, color, scale, layer, Assets.NUMBERS, 8, true)
        {
        }

        /// <summary>
        /// For the other character types: glyphs of glyphSize pixels from the sheet source, which
        /// holds the printable ASCII characters from space onwards, in order.
        /// </summary>
        protected Numbers(float x, float y, string c, Color color, float scale, int layer, string source,
                          int glyphSize, bool followsCamera) : base(x, y)
        {
            this.c = c;
            _x = x;
            _y = y;
            _followsCamera = followsCamera;

            _spriteMap = new Spritemap<string>(source, glyphSize, glyphSize);
            // One animation per character, named by it; "" shows the blank space glyph.
            _spriteMap.Add("", new int[] { 0 }, 1);
            for (char g = ' '; g <= '~'; g++)
            {
                _spriteMap.Add(g.ToString(), new int[] { g - ' ' }, 1);
            }
            _spriteMap.Color = color;
            _spriteMap.Scale = scale;
            _spriteMap.Play(Glyph());
            Graphic = _spriteMap;

            Layer = layer;
        }

        public override void Update()
        {
            base.Update();

            if (_followsCamera)
            {
                X = Scene.CameraX + _x;
                Y = Scene.CameraY + _y;
            }

            Shared.ChangeAnimTo(Glyph(), _spriteMap);
        }

        /// <summary>
        /// The animation for c; anything the sheet has no glyph for shows as "".
        /// </summary>
        private string Glyph()
        {
            if (c != null && c.Length == 1 && c[0] >= ' ' && c[0] <= '~')
            {
                return c;
            }
            return "";
        }
    }
}
