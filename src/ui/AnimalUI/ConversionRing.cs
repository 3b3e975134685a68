/*
 * One-shot effect that plays the nine-frame ring animation centered on the given point, with a
 * sound, then removes itself when the animation reaches its end.
 */
using Otter;
using AnimalHerderer.ui.AnimalUI;
using AnimalHerderer.Utility;

namespace AnimalHerderer.ui.AnimalUI
{
    class ConversionRing : Entity
    {
        private Spritemap<string> _spriteMap;

        public ConversionRing(float x, float y) : base(0, 0)
        {
            X = x;
            Y = y;
            // Each frame is a 720x480 cell of the sheet, and CenterOrigin places the given point
            // at the frame's middle.
            _spriteMap = new Spritemap<string>(Assets.CONVERSIONRING, 720, 480);
            _spriteMap.Add("brrring", new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, new float[] { 4f, 4f });
            Graphic = _spriteMap;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("brrring");

            // The sound is requested once, when the ring is created.
            SoundManager.PlayRequestedSound("_wahlalalup", 1);
        }

        public override void Update()
        {
            base.Update();

            // Removed on reaching frame index 8, the last of the nine "brrring" frames.
            if (_spriteMap.CurrentAnim == "brrring" && _spriteMap.CurrentFrameIndex == 8)
            {
                Destroy();
            }
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
