using System;
using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): moves its entity each frame by its
// axis times SpeedScale / 100 pixels, capped at its speed limit / 100, never into a collider
// carrying one of its collision tags.
namespace Otter
{
    public class BasicMovement : Component
    {
        public Axis Axis;
        public Collider Collider;
        public Speed Speed;
        public float SpeedScale = 1;
        List<int> collisionTags = new List<int>();

        public BasicMovement(float xMax, float yMax, float acceleration)
        {
            Speed = new Speed(xMax, yMax);
        }

        public void AddCollision(params int[] tags)
        {
            collisionTags.AddRange(tags);
        }

        public override void Update()
        {
            if (Axis == null)
            {
                return;
            }
            float dx = Math.Clamp(Axis.X * SpeedScale, -Speed.MaxX, Speed.MaxX) / 100;
            float dy = Math.Clamp(Axis.Y * SpeedScale, -Speed.MaxY, Speed.MaxY) / 100;
            Move(dx, true);
            Move(dy, false);
        }

        /// <summary>
        /// Moves one pixel at a time and stops before the step that would hit a wall.
        /// </summary>
        void Move(float amount, bool horizontal)
        {
            while (amount != 0)
            {
                float step = Math.Clamp(amount, -1, 1);
                if (Collider != null && Entity.Scene != null && Blocked(horizontal ? step : 0, horizontal ? 0 : step))
                {
                    return;
                }
                if (horizontal)
                {
                    Entity.X += step;
                }
                else
                {
                    Entity.Y += step;
                }
                amount -= step;
            }
        }

        bool Blocked(float dx, float dy)
        {
            foreach (var other in Entity.Scene.Colliders())
            {
                if (other.Entity != Entity && other.HasTag(collisionTags.ToArray())
                    && other.Overlaps(Collider.Left + dx, Collider.Top + dy, Collider.Width, Collider.Height))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
