using System;
using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): a thing in a scene, with its graphics,
// components and collider. Timer counts its updates.
namespace Otter
{
    public class Entity
    {
        public float X, Y;
        public int Layer, Group;
        public Scene Scene;
        public float Timer;
        public List<Graphic> Graphics = new List<Graphic>();
        public List<Component> Components = new List<Component>();
        Collider collider;

        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null)
        {
            X = x;
            Y = y;
            if (graphic != null)
            {
                AddGraphic(graphic);
            }
            Collider = collider;
        }

        /// <summary>
        /// The first graphic; setting it replaces all of them.
        /// </summary>
        public Graphic Graphic
        {
            get { return Graphics.Count > 0 ? Graphics[0] : null; }
            set
            {
                Graphics.Clear();
                if (value != null)
                {
                    Graphics.Add(value);
                }
            }
        }

        public Collider Collider
        {
            get { return collider; }
            set
            {
                collider = value;
                if (value != null)
                {
                    value.Entity = this;
                }
            }
        }

        public T AddGraphic<T>(T graphic) where T : Graphic
        {
            Graphics.Add(graphic);
            return graphic;
        }

        public T AddComponent<T>(T component) where T : Component
        {
            component.Entity = this;
            Components.Add(component);
            component.Added();
            return component;
        }

        public void AddComponents(params Component[] components)
        {
            foreach (var component in components)
            {
                AddComponent(component);
            }
        }

        public void RemoveComponent(Component component)
        {
            Components.Remove(component);
        }

        public void SetHitbox(int width, int height, params int[] tags)
        {
            Collider = new BoxCollider(width, height, tags);
        }

        public void SetHitbox(int width, int height, params Enum[] tags)
        {
            SetHitbox(width, height, Array.ConvertAll(tags, Convert.ToInt32));
        }

        /// <summary>
        /// The collider of another entity in the scene, carrying one of the tags, that this
        /// entity's collider would overlap with the entity at x, y; null when there is none.
        /// </summary>
        public Collider Collide(float x, float y, params int[] tags)
        {
            if (Collider == null || Scene == null)
            {
                return null;
            }
            foreach (var other in Scene.Colliders())
            {
                if (other.Entity != this && other.HasTag(tags) && other.Overlaps(x + Collider.X, y + Collider.Y, Collider.Width, Collider.Height))
                {
                    return other;
                }
            }
            return null;
        }

        public Collider Collide(float x, float y, params Enum[] tags)
        {
            return Collide(x, y, Array.ConvertAll(tags, Convert.ToInt32));
        }

        public bool Overlap(float x, float y, params int[] tags)
        {
            return Collide(x, y, tags) != null;
        }

        public bool Overlap(float x, float y, params Enum[] tags)
        {
            return Collide(x, y, tags) != null;
        }

        public List<T> GetEntities<T>() where T : Entity
        {
            return Scene.GetEntities<T>();
        }

        /// <summary>
        /// Leaves the scene at the start of the next frame.
        /// </summary>
        public void RemoveSelf()
        {
            if (Scene != null)
            {
                Scene.Remove(this);
            }
        }

        public virtual void Added()
        {
        }

        public virtual void Removed()
        {
        }

        public virtual void UpdateFirst()
        {
        }

        public virtual void Update()
        {
        }

        /// <summary>
        /// In this stub nothing ever calls Render, since nothing is drawn; the engine calls it
        /// every frame to draw the entity.
        /// </summary>
        public virtual void Render()
        {
        }

        internal void UpdateInternal()
        {
            Timer++;
            foreach (var component in Components.ToArray())
            {
                component.Update();
            }
            Update();
            foreach (var graphic in Graphics.ToArray())
            {
                graphic.Update();
            }
        }
    }
}
