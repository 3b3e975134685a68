/*
 * Toggles pause from a dedicated controller session. An escape press pauses scene group 0 and
 * spawns a pause menu background and bubble placed from the camera, and a second press resumes the
 * group. While paused, the navigation, fire, jump and start buttons only play feedback sounds.
 */
using AnimalHerderer.ui.PauseMenu;
using AnimalHerderer.Utility;
using Otter;

namespace AnimalHerderer.entities
{
    class PausePerson : Entity
    {
        public static bool IsJoystickAxisActive = false;

        public PausePerson() : base(0, 0)
        {
            // Kept out of group 0, which this entity pauses, so it keeps updating and can resume
            // the game.
            this.Group = 100;
        }

        public override void Update()
        {
            base.Update();

            var cn = Global.PausePersonSession.Controller;

            // Skipped while PauseMenuBubble.IsChangingEscape is set. Pressed is true only on the
            // frame the button goes down, so one press toggles once.
            if (!PauseMenuBubble.IsChangingEscape && (cn.Button("PPEscape").Pressed))
            {
                if (!Global.IsGamePaused)
                {
                    Scene.PauseGroup(0);
                    // Offsets from the camera keep the menu on screen however far the view has
                    // scrolled; 397 / 2 is integer division, giving 198.
                    Scene.Add(new PauseMenuBackground(Scene.CameraX + 100, Scene.CameraY + 100));
                    //add in menu stuffs

                    Scene.Add(new PauseMenuBubble(Scene.CameraX + 255, Scene.CameraY + (397 / 2)));

                    SoundManager.PlayRequestedSound("_open");

                }
                else
                {
                    Scene.ResumeGroup(0);
                    SoundManager.PlayRequestedSound("_close");
                }
                // Flipped after both branches, so each branch sees the state from before this
                // press.
                Global.IsGamePaused = !Global.IsGamePaused;
            }

            if (Global.IsGamePaused)
            {
                if(cn.Button("PPUp").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPDown").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPLeft").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPRight").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPFire").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPJump").Pressed)
                {
                    SoundManager.PlayRequestedSound("_blip");
                }

                if (cn.Button("PPStart").Pressed)
                {
                    SoundManager.PlayRequestedSound("_tone");
                }
            }
        }
    }
}
