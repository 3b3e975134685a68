using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// Main page of the pause menu: a black panel pinned to the camera with the four rows the
    /// bubble walks, written as PauseMenuNumbers and removed with the page.
    /// </summary>
    public class PauseMenuBackground : Entity
    {
        /// <summary>
        /// Static, so the bubble can close the page; Destroy resets it to false.
        /// </summary>
        public static bool IsDestroy = false;
        bool _isFirstUpdate = true;

        public PauseMenuBackground(float x, float y) : base(0, 0)
        {
            // PausePerson opens the page without clearing the flag, which the controls page may
            // have left set, so a new page starts with it cleared.
            IsDestroy = false;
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

            // The rows sit where the bubble looks for them: it stands 10 to the left and 8 lower.
            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;
                WriteWord(265, 190, "Audio Options");
                WriteWord(265, 210, "Control Options");
                WriteWord(265, 230, "Resume");
                WriteWord(265, 250, "Quit");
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
