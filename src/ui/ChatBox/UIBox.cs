/*
 * Plain colored rectangle that keeps a fixed screen offset by moving with the camera each update;
 * TextInput uses these for its frame and removes them by type.
 */
using Otter;

namespace AnimalHerderer.ui.ChatBox
{
    public class UIBox : Entity
    {
        public int _locationX;
        public int _locationY;

        /// <summary>
        /// Height comes before width, and x and y are unused; the position comes from locationX and
        /// locationY.
        /// </summary>
        public UIBox(float x, float y, int rectH, int rectW, int locationX, int locationY, Color rectColor,
                       int layer = 0) : base(0, 0)
        {
            _locationX = locationX;
            _locationY = locationY;

            AddGraphic(Image.CreateRectangle(rectW, rectH, rectColor));

            Layer = layer;
        }

        public override void Update()
        {
            base.Update();

            // Offset from the camera so the box stays put on screen.
            X = Scene.CameraX + _locationX;
            Y = Scene.CameraY + _locationY;
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
