using Otter;
using AnimalHerderer.ui.AnimalUI;

namespace AnimalHerderer.entities.Animals
{
    /// <summary>
    /// A standing fox, captured when a CaptureDetector covers its hitbox.
    /// </summary>
    class Fox : Entity
    {
        private Spritemap<string> _spriteMap;

        public Fox(float x, float y) : base(x, y)
        {
            // The same 50 by 50 sheet and standing frame as FFox's "standDown".
            _spriteMap = new Spritemap<string>(Assets.FOX, 50, 50);
            _spriteMap.Add("standDown", new int[] { 9 }, 3f);
            _spriteMap.CenterOrigin();
            _spriteMap.Play("standDown");
            Graphic = _spriteMap;

            // Placed against the centred sprite as FFox's.
            SetHitbox(10, 10, Global.Type.FOX);
            Collider.X = -5f;
            Collider.Y = 5f;
            Layer = 1;
        }

        public override void Update()
        {
            base.Update();

            if (Overlap(X, Y, Global.Type.CAPTUREDETECTOR))
            {
                Global.Score += 100;
                Scene.Add(new ConversionRing(X, Y));
                RemoveSelf();
            }
        }
    }
}
