using Otter;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// The "X" beside Music on the audio page while the music is off, at the world position it is
    /// given.
    /// </summary>
    class PauseMenuMusicX : StaticNumbers
    {
        public PauseMenuMusicX(float x, float y) : base(x, y, "X", Color.Red, 1, -10)
        {
            Group = 100;
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
