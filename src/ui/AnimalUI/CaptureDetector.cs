/*
 * Short-lived hit area that checks once for an overlapping fox and sets Global.DidCaptureFail when
 * none is there, then removes itself after a few updates.
 */
using System;
using Otter;
using AnimalHerderer.ui.AnimalUI;
using AnimalHerderer.Utility;

namespace AnimalHerderer.ui.AnimalUI
{
    class CaptureDetector : Entity
    {
        public CaptureDetector(float x, float y) : base(0, 0)
        {
            X = x;
            Y = y;
            SetHitbox(100, 100, Global.Type.CAPTUREDETECTOR);
            // Shifting the 100x100 box by -25 makes it cover from 25 px left of and above the
            // given point to 75 px right of and below it.
            Collider.X = -25;
            Collider.Y = -25;
        }

        public override void Update()
        {
            base.Update();

            // On its first update, a box over no fox is a failed capture.
            if (Timer == 1 && !Overlap(X, Y, Global.Type.FOX))
            {
                Global.DidCaptureFail = true;
            }

            // The detector lives for ten updates and is removed on the eleventh.
            if (Timer > 10)
            {
                Destroy();
            }
        }

        public override void Render()
        {
            base.Render();

        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
