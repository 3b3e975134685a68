/*
 * Shows the title image and the Title entity, draws three lines of text one character entity at a
 * time, and starts level one when the first player presses Start, unless group 0 is paused.
 */
using Otter;
using AnimalHerderer.ui;
using AnimalHerderer.entities;

namespace AnimalHerderer.scenes
{
    class TitleScreen : Scene
    {
        public Image titleImage = new Image(Assets.TITLE_IMAGE);

        public TitleScreen() : base(0, 0)
        {
            // Squashes the image to 80% of its height.
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);
            Add(new Title(150, -460));
            Add(new PausePerson());
        }

        public override void Update()
        {
            base.Update();

            if (!IsGroupPaused(0))
            {
                string word = "By Renrovan";
                int num = 0;
                for (int i = 0; i < word.Length; i++)
                {
                    // Each character is its own StaticNumbers entity, advanced 10 px, so the
                    // 21-character prompt starts at x 240 through 440.
                    Add(new StaticNumbers(250 + num, 370, word[i].ToString(), Color.White, 1, 1));
                    num += 10;
                }

                string word2 = "Press Enter to Start!";
                int num2 = 0;
                for (int i = 0; i < word2.Length; i++)
                {
                    Add(new StaticNumbers(240 + num2, 420, word2[i].ToString(), Color.White, 1, 1));
                    num2 += 10;
                }

                string s = "AnimalHerderer v0001";
                int k = 0;
                for (int i = 0; i < s.Length; i++)
                {
                    // These glyphs are smaller, so the step drops to 5 px.
                    Add(new SmallNumbers(500 + k, 460, s[i].ToString(), Color.Blue, 1, 1));
                    k += 5;
                }

                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Removing before adding swaps the title out instead of leaving it under the
                    // level.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new AnimalHerderer.scenes.Levels.LevelOne());
                }
            }
        }

    }
}
