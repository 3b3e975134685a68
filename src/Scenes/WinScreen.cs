/*
 * Shows the win image with a health summary; on Start it resets the player globals and returns to
 * the title screen.
 */
using Otter;

namespace AnimalHerderer.scenes
{
    class WinScreen : Scene
    {
        /// <summary>
        /// Field initializers run when the screen is built, so this shows Global.PlayerHealth as it
        /// was then, and later changes do not update the text.
        /// </summary>
        public Text enterText = new Text("You had this much health left: " + Global.PlayerHealth, 30);
        public Text enterText2 = new Text("heee!", 30);
        public Image titleImage = new Image(Assets.WIN_IMAGE);

        public WinScreen() : base(0, 0)
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            enterText.OutlineThickness = 12;
            // CenterOrigin followed by X at half the game width centers the line horizontally.
            enterText.CenterOrigin();
            enterText.X = Global.GAME.HalfWidth;
            enterText.Y = 230;

            enterText2.OutlineThickness = 12;
            enterText2.CenterOrigin();
            enterText2.X = Global.GAME.HalfWidth;
            enterText2.Y = 280;

            AddGraphic(enterText);
            AddGraphic(enterText2);
            Add(new entities.PausePerson());
        }
        public override void Update()
        {
            base.Update();

            if (!IsGroupPaused(0))
            {
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Restores the starting values (position 0,0, speed 1, health 500, no
                    // animation), so the next run started from the title does not inherit this
                    // one's state.
                    Global.PlayerX = 0;
                    Global.PlayerY = 0;
                    Global.PlayerSpeed = 1;
                    Global.PlayerHealth = 500;
                    Global.PlayerCurrentAnim = "";
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new AnimalHerderer.scenes.TitleScreen());
                }
            }
        }
    }
}
