using System;

// Stand-in for the Otter engine (headless, see README.md): angle conversions.
namespace Otter
{
    public static class MathHelper
    {
        public static float ToDegrees(float radians)
        {
            return radians * 180f / (float)Math.PI;
        }

        public static float ToRadians(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }
    }
}
