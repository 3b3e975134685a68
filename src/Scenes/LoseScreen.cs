/*
 * Builds the game-over scene with a fresh camera, two rows of per-character text, a score display
 * and the pause entity, then waits for the first player's Start button to return to the title
 * screen.
 */
using Otter;
using AnimalHerderer.ui;
using AnimalHerderer.Utility;
using AnimalHerderer.entities;

namespace AnimalHerderer.scenes
{
    class LoseScreen : Scene
    {
        public LoseScreen() : base(0, 0)
        {
            // Replaces the shared camera, so anything reading Global.cam gets the one added to
            // this scene.
            Global.cam = new Camera(100, 2f);
            AddLine();
            AddLine2();
            Add(Global.cam);
            Add(new Score(16));
            Add(new PausePerson());
        }

        public override void Update()
        {
            base.Update();
            // While group 0 is paused, Start is ignored and the scene stays.
            if (!IsGroupPaused(0))
            {
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // The scene is removed before the title is added, so the screen is swapped
                    // rather than stacked.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new AnimalHerderer.scenes.TitleScreen());
                }
            }
        }

        public void AddLine()
        {
            string word = "You Lost!";
            int num = 0;
            // Each character is its own Numbers entity, 8 px apart, so the 9 characters of "You
            // Lost!" start at x 300 through 364.
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(300 + num, 110, word[i].ToString(), Color.White, 1, 1));
                num += 8;
            }
        }

        public void AddLine2()
        {
            string word = "PUSH START";
            int num = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(300 + num, 310, word[i].ToString(), Color.White, 1, 1));
                num += 8;
            }
        }

    }
}
