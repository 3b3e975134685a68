using System;

// Stand-in for the Otter engine (headless, see README.md): random numbers from a fixed seed, so
// the same input gives the same run.
namespace Otter
{
    public static class Rand
    {
        static Random random = new Random(1);

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Int(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
