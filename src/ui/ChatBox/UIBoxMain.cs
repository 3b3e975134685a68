/*
 * Same camera-pinned rectangle as UIBox, as a separate type so TextDisplayBox can destroy its own
 * frame by type without touching TextInput's.
 */
using Otter;

namespace AnimalHerderer.ui.ChatBox
{
    public class UIBoxMain : Entity
    {
        public int _locationX;
        public int _locationY;

        /// <summary>
        /// Height comes before width, so (44, 250, ...) gives a rectangle 250 wide and 44 tall; x
        /// and y are unused.
        /// </summary>
        public UIBoxMain(float x, float y, int rectH, int rectW, int locationX, int locationY, Color rectColor,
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

            // Re-anchored to the camera each update.
            X = Scene.CameraX + _locationX;
            Y = Scene.CameraY + _locationY;
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
