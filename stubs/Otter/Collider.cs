using System;
using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): a box on an entity, offset by X and Y
// from the entity's position, carrying int or enum tags.
namespace Otter
{
    public class Collider
    {
        public float X, Y;
        public int Width, Height;
        public Entity Entity;
        public List<int> Tags = new List<int>();

        public Collider(int width, int height, params int[] tags)
        {
            Width = width;
            Height = height;
            Tags.AddRange(tags);
        }

        public float Left { get { return Entity.X + X; } }
        public float Top { get { return Entity.Y + Y; } }

        public bool HasTag(params int[] tags)
        {
            return Array.Exists(tags, Tags.Contains);
        }

        /// <summary>
        /// Whether the box at left, top, of this width and height, overlaps this collider.
        /// </summary>
        public virtual bool Overlaps(float left, float top, float width, float height)
        {
            return left < Left + Width && left + width > Left && top < Top + Height && top + height > Top;
        }
    }
}
