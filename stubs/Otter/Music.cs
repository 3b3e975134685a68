// Stand-in for the Otter engine (headless, see README.md): music volume (the game plays no music).
namespace Otter
{
    public class Music
    {
        public static float GlobalVolume = 1;
    }
}
