using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// The "X" beside Sound on the audio page while the sound is off, at the world position it is
    /// given.
    /// </summary>
    class PauseMenuAudioX : StaticNumbers
    {
        public PauseMenuAudioX(float x, float y) : base(x, y, "X", Color.Red, 1, -10)
        {
            Group = 100;
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
