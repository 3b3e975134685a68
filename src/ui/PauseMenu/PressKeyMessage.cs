/*
 * Pause-menu prompt asking for a new key or button. A black box with a 1 px border in the player's
 * color (green, cyan, magenta or orange for players 1 to 4) follows the camera. Its first update
 * writes the prompt and the name of the key being changed as PressKeyNumbers entities. Pressing
 * PPEscape or setting the static IsDestroy flag removes the box and all those characters, except
 * while PauseMenuBubble.IsChangingEscape is set.
 */
using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    internal class PressKeyMessage : Entity
    {
        private int _player;
        public static bool IsDestroy = false;
        bool _isFirstUpdate = true;
        string _keyBeingChanged = "";

        public PressKeyMessage(int player, string keyBeingChanged) : base(0, 0)
        {
            _player = player;
            _keyBeingChanged = keyBeingChanged;
            // A player number outside 1 to 4 gets no border, leaving only the black box.
            if (player == 1)
            {
                AddGraphic(Image.CreateRectangle(402, 242, Color.Green));
            }
            else if (player == 2)
            {
                AddGraphic(Image.CreateRectangle(402, 242, Color.Cyan));
            }
            else if (player == 3)
            {
                AddGraphic(Image.CreateRectangle(402, 242, Color.Magenta));
            }
            else if (player == 4)
            {
                AddGraphic(Image.CreateRectangle(402, 242, Color.Orange));
            }

            // Added after the border, 2 pixels smaller and 1 pixel in, so only a 1 pixel colored
            // edge shows around it.
            Image box = AddGraphic(Image.CreateRectangle(400, 240, Color.Black));
            box.X = 1;
            box.Y = 1;
            Layer = -10;
            Group = 100;
        }

        public override void Update()
        {
            base.Update();

            // Kept at a fixed offset from the camera.
            X = Scene.CameraX + 150;
            Y = Scene.CameraY + 100;
            // While the escape binding itself is being changed, escape and IsDestroy are ignored.
            if (!PauseMenuBubble.IsChangingEscape)
            {
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy)
                {
                    Destroy();
                }
            }

            // The text is written on the first update, once Scene has been set.
            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;
                WriteWord(250, 200, "Press any Key or Button: ", Color.White, 1, -10);
                // The key name uses the same color as the border.
                if (_player == 1)
                {
                    WriteWord(300, 150, _keyBeingChanged, Color.Green, 1, -10);
                }
                else if (_player == 2)
                {
                    WriteWord(300, 150, _keyBeingChanged, Color.Cyan, 1, -10);
                }
                else if (_player == 3)
                {
                    WriteWord(300, 150, _keyBeingChanged, Color.Magenta, 1, -10);
                }
                else if (_player == 4)
                {
                    WriteWord(300, 150, _keyBeingChanged, Color.Orange, 1, -10);
                }
            }
        }

        /// <summary>
        /// Adds one PressKeyNumbers entity per character, 8 px apart.
        /// </summary>
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            int num = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PressKeyNumbers(x + num, y, word[i].ToString(), color, scale, layer));
                num += 8;
            }
        }

        public void Destroy()
        {
            // Removes every PressKeyNumbers in the scene, including any this prompt did not write.
            foreach (var n in Scene.GetEntities<PressKeyNumbers>())
            {
                n.RemoveSelf();
            }

            // Reset so the next prompt is not closed as soon as it appears.
            IsDestroy = false;
            RemoveSelf();
        }
    }
}
