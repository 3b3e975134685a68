using System;
using System.IO;

// Stand-in for the Otter engine (headless, see README.md): plays no audio; each Play prints
// "sound <file> <volume>", and the sound counts as playing for 30 frames.
namespace Otter
{
    public class Sound
    {
        public static float GlobalVolume = 1;
        public float Volume = 1;
        string source;
        long playedAt = -1;

        /// <summary>
        /// Fails when the file is missing, as the engine does.
        /// </summary>
        public Sound(string source, bool loop = false)
        {
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("sound not found", source);
            }
            this.source = source;
        }

        public bool IsPlaying
        {
            get { return playedAt >= 0 && Game.FrameCount - playedAt < 30; }
        }

        public void Play()
        {
            playedAt = Game.FrameCount;
            Console.WriteLine("sound " + source + " " + Scene.Number(Volume * GlobalVolume));
        }
    }
}
