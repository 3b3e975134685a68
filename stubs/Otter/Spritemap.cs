using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): named animations over the frames of a
// sheet. Each frame of an animation lasts its first delay in updates, and animations loop.
namespace Otter
{
    public class Spritemap<TAnimType> : Image
    {
        Dictionary<TAnimType, (int[] frames, float delay)> animations = new Dictionary<TAnimType, (int[], float)>();
        float timer;

        public TAnimType CurrentAnim { get; private set; }
        public int CurrentFrameIndex { get; private set; }

        public Spritemap(string source, int frameWidth, int frameHeight) : base(source)
        {
            Width = frameWidth;
            Height = frameHeight;
        }

        public void Add(TAnimType name, int[] frames, params float[] frameDelays)
        {
            // Delays after the first are dropped here, whereas Otter's animations take a delay for
            // each frame.
            animations[name] = (frames, frameDelays.Length > 0 ? frameDelays[0] : 1);
        }

        /// <summary>
        /// Starts the animation at its first frame.
        /// </summary>
        public void Play(TAnimType name, bool forceReset = true)
        {
            if (!forceReset && EqualityComparer<TAnimType>.Default.Equals(name, CurrentAnim))
            {
                return;
            }
            if (!animations.ContainsKey(name))
            {
                throw new KeyNotFoundException("no animation " + name);
            }
            CurrentAnim = name;
            CurrentFrameIndex = 0;
            timer = 0;
        }

        public void Clear()
        {
            animations.Clear();
            CurrentAnim = default;
            CurrentFrameIndex = 0;
        }

        public override void Update()
        {
            if (CurrentAnim == null || !animations.TryGetValue(CurrentAnim, out var animation))
            {
                return;
            }
            timer++;
            if (timer >= animation.delay)
            {
                timer = 0;
                CurrentFrameIndex = (CurrentFrameIndex + 1) % animation.frames.Length;
            }
        }

        public override string Describe()
        {
            return "spritemap " + source + (CurrentAnim == null ? " no animation" : " \"" + CurrentAnim + "\" " + CurrentFrameIndex);
        }
    }
}
