/*
 * Pause-menu panel listing the first player's bound controls. A black rectangle follows the
 * camera, and on its first update the text is drawn as one PauseMenuNumbers entity per character.
 * Destroy removes those characters along with the panel. The panel closes when the pause session's
 * PPEscape button is pressed or the static IsDestroy flag is set, except while
 * PauseMenuBubble.IsChangingEscape is set.
 */
using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    public class PauseMenuControlOptions : Entity
    {
        /// <summary>
        /// Set from outside to close the panel on its next update; Destroy clears it again.
        /// </summary>
        public static bool IsDestroy = false;
        bool _isFirstUpdate = true;

        /// <summary>
        /// Both sessions are taken from Global when the panel is created.
        /// </summary>
        private Session _playerSession = Global.PlayerSession;
        private Session _pausePersonSession = Global.PausePersonSession;

        public PauseMenuControlOptions(float x, float y) : base(0, 0)
        {
            AddGraphic(Image.CreateRectangle(675, 300, Color.Black));
            Layer = -10;
            Group = 100;
            _playerSession.Data.Import("", true);
            _pausePersonSession.Data.Import("", true);
        }

        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + 20;
            Y = Scene.CameraY + 100;
            // While the escape binding is being changed, neither the button nor IsDestroy closes
            // the panel.
            if (!PauseMenuBubble.IsChangingEscape)
            {
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy)
                {
                    Destroy();
                }
            }

            // Scene is only set once the entity has been added, so the text cannot be written in
            // the constructor.
            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;
                WriteWord(275, 110, "Controller Options: ", Color.White, 1, -10);
                WriteWord(25, 150, "Player 1 Controls:", Color.Green, 1, -10);
                // Each line appends the stored binding name for that key, falling back to a
                // default when none is stored.
                WriteWord(25, 170, "Up:   " + _playerSession.Data.GetStringOrDefault("P1Up"), Color.Green, 1, -10);
                WriteWord(25, 190, "Down: " + _playerSession.Data.GetStringOrDefault("P1Down"), Color.Green, 1, -10);
                WriteWord(25, 210, "Left: " + _playerSession.Data.GetStringOrDefault("P1Left"), Color.Green, 1, -10);
                WriteWord(25, 230, "Right:" + _playerSession.Data.GetStringOrDefault("P1Right"), Color.Green, 1, -10);
                WriteWord(25, 250, "Jump: " + _playerSession.Data.GetStringOrDefault("P1Jump"), Color.Green, 1, -10);
                WriteWord(25, 270, "Fire: " + _playerSession.Data.GetStringOrDefault("P1Fire"), Color.Green, 1, -10);
                WriteWord(25, 290, "Start:" + _playerSession.Data.GetStringOrDefault("P1Start"), Color.Green, 1, -10);
                WriteWord(25, 310, "Escape:" + _playerSession.Data.GetStringOrDefault("P1Escape"), Color.Green, 1, -10);
                WriteWord(25, 350, "Set P1 to Defaults", Color.Green, 1, -10);
                WriteWord(325, 370, "Go Back", Color.White, 1, -10);
            }
        }

        /// <summary>
        /// Characters are 8 px apart, so in "Go Back" at x 325 the last glyph starts at 373.
        /// </summary>
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            int num = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + num, y, word[i].ToString(), color, scale, layer));
                num += 8;
            }
        }

        public void Destroy()
        {
            // Removes every PauseMenuNumbers in the scene, not only the ones this panel wrote.
            foreach (var n in Scene.GetEntities<PauseMenuNumbers>())
            {
                n.RemoveSelf();
            }

            // Clearing the static flag keeps the next panel from closing on its first update.
            IsDestroy = false;
            RemoveSelf();
        }
    }
}
