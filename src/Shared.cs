/*
 * Per-frame level helpers built on Global's static state: LevelUpdate moves the shared camera
 * toward the player and, while IsScreenShake is set, runs one frame of ShakeScreen. ShakeScreen
 * advances Global's shake counters across calls, so it has to run once per frame until it clears
 * the flag itself.
 */
using AnimalHerderer.ui;
using Otter;

namespace AnimalHerderer
{
    class Shared
    {
        public static void LevelUpdate(Scene scene)
        {
            // The +100 on each axis shifts the point the camera's dead zone tests, so the camera
            // scrolls as if the player stood 100 pixels further right and down.
            Global.cam.followPlayer(Global.MW, Global.MH, Global.PlayerX + 100, Global.PlayerY + 100, Global.PlayerSpeed);

            if (Global.IsScreenShake)
            {
                ShakeScreen(scene);
            }
        }

        static private void DisplayText(float x, float y, string text, Color color, Scene scene)
        {
            int offset = 0;

            // Each character becomes its own Numbers entity, 8 pixels right of the last: "42" at x
            // puts "4" at x and "2" at x+8. Every call adds text.Length new entities.
            for (int i = 0; i < text.Length; i++)
            {
                scene.Add(new Numbers(x + offset, y, text[i].ToString(), color));
                offset += 8;
            }
        }

        public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)
        {
            // Playing only on a change keeps a per-frame call from restarting the animation that
            // is already running.
            if (_spriteMap.CurrentAnim != desiredAnimation)
            {
                _spriteMap.Play(desiredAnimation);
            }
        }

        /// <summary>
        /// Jitters the camera in one diagonal for 3 frames, puts it back on the player, and
        /// repeats 4 times.
        /// The caller must reset ShakeBurstsDone to 0 before the next shake.
        /// </summary>
        public static void ShakeScreen(Scene scene)
        {
            if (Global.CameraTimer > 0 && Global.ShakeBurstsDone < 4)
            {
                // Offsets add onto the camera on each frame of a burst, so three frames can drift
                // it several pixels before the snap back.
                if (Global.ShakeDirection == 1)
                {
                    scene.CameraX += Rand.Int(0, 5);
                    scene.CameraY += Rand.Int(0, 5);
                }

                if (Global.ShakeDirection == 2)
                {
                    scene.CameraX -= Rand.Int(0, 5);
                    scene.CameraY += Rand.Int(0, 5);
                }

                if (Global.ShakeDirection == 3)
                {
                    scene.CameraX += Rand.Int(0, 5);
                    scene.CameraY -= Rand.Int(0, 5);
                }

                if (Global.ShakeDirection == 4)
                {
                    scene.CameraX -= Rand.Int(0, 5);
                    scene.CameraY -= Rand.Int(0, 5);
                }
                Global.CameraTimer--;
            }

            // This runs in the same call that brought CameraTimer to 0, so each burst is three
            // offset frames ending in a snap; after the fourth, the block below snaps once more
            // and clears IsScreenShake.
            if (Global.CameraTimer <= 0 && Global.ShakeBurstsDone < 4)
            {
                Global.ShakeDirection = Rand.Int(1, 5);
                Global.CameraTimer = 3;

                // The camera snaps back to the player, as the level places it when it begins.
                Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);

                Global.ShakeBurstsDone++;
            }

            if (Global.ShakeBurstsDone >= 4)
            {
                Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);
                Global.IsScreenShake = false;
            }
        }


    }
}
