using System;

// Stand-in for the Otter engine (headless, see README.md): the number helpers the game calls.
namespace Otter
{
    public static class Util
    {
        public static float Distance(Entity a, Entity b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static float Max(params float[] values)
        {
            float max = values[0];
            foreach (var v in values)
            {
                max = Math.Max(max, v);
            }
            return max;
        }

        /// <summary>
        /// Maps value from the range min..max onto min2..max2, clamped to min2..max2.
        /// </summary>
        public static float ScaleClamp(float value, float min, float max, float min2, float max2)
        {
            float scaled = min2 + (value - min) / (max - min) * (max2 - min2);
            return Clamp(scaled, Math.Min(min2, max2), Math.Max(min2, max2));
        }
    }
}
