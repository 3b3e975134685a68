using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// Audio page of the pause menu: the main page's panel with the rows Sound, Music and Back;
    /// the bubble adds the off marks beside them.
    /// </summary>
    public class PauseMenuAudioOptions : Entity
    {
        /// <summary>
        /// Static, so the bubble can close the page; Destroy resets it to false.
        /// </summary>
        public static bool IsDestroy = false;
        bool _isFirstUpdate = true;

        public PauseMenuAudioOptions(float x, float y) : base(0, 0)
        {
            AddGraphic(Image.CreateRectangle(520, 200, Color.Black));
            Layer = -10;
            Group = 100;
        }

        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + 100;
            Y = Scene.CameraY + 100;
            if (!PauseMenuBubble.IsChangingEscape)
            {
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy)
                {
                    // Returns so a page closed on its first update writes no words.
                    Destroy();
                    return;
                }
            }

            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;
                WriteWord(265, 190, "Sound");
                WriteWord(265, 210, "Music");
                WriteWord(265, 230, "Back");
            }
        }

        private void WriteWord(float x, float y, string word)
        {
            int num = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + num, y, word[i].ToString(), Color.White, 1, -10));
                num += 8;
            }
        }

        private void Destroy()
        {
            foreach (var n in Scene.GetEntities<PauseMenuNumbers>())
            {
                n.RemoveSelf();
            }

            IsDestroy = false;
            RemoveSelf();
        }
    }
}
