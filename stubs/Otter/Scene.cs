using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

// Stand-in for the Otter engine (headless, see README.md): the entities and graphics on screen.
// Added entities join, and removed ones leave, at the start of the next frame.
namespace Otter
{
    public class Scene
    {
        public float CameraX, CameraY;
        int width, height;
        List<Entity> entities = new List<Entity>();
        List<Entity> toAdd = new List<Entity>();
        List<Entity> toRemove = new List<Entity>();
        List<Graphic> graphics = new List<Graphic>();
        HashSet<int> pausedGroups = new HashSet<int>();

        /// <summary>
        /// A width or height of 0 means the game's.
        /// </summary>
        public Scene(int width = 0, int height = 0)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return width != 0 ? width : Game.Instance.Width; } }
        public int Height { get { return height != 0 ? height : Game.Instance.Height; } }
        public float HalfWidth { get { return Width / 2f; } }
        public float HalfHeight { get { return Height / 2f; } }

        public T Add<T>(T entity) where T : Entity
        {
            toAdd.Add(entity);
            return entity;
        }

        public T AddGraphic<T>(T graphic) where T : Graphic
        {
            graphics.Add(graphic);
            return graphic;
        }

        internal void Remove(Entity entity)
        {
            toRemove.Add(entity);
        }

        public List<T> GetEntities<T>() where T : Entity
        {
            return entities.OfType<T>().ToList();
        }

        public T GetEntity<T>() where T : Entity
        {
            return entities.OfType<T>().FirstOrDefault();
        }

        internal IEnumerable<Collider> Colliders()
        {
            return entities.Where(e => e.Collider != null).Select(e => e.Collider).ToList();
        }

        public void PauseGroup(int group)
        {
            pausedGroups.Add(group);
        }

        public void ResumeGroup(int group)
        {
            pausedGroups.Remove(group);
        }

        public bool IsGroupPaused(int group)
        {
            return pausedGroups.Contains(group);
        }

        public void CenterCamera(float x, float y)
        {
            CameraX = x - HalfWidth;
            CameraY = y - HalfHeight;
        }

        public virtual void Begin()
        {
        }

        public virtual void End()
        {
        }

        public virtual void Update()
        {
        }

        /// <summary>
        /// In this stub nothing ever calls Render, since nothing is drawn; the engine calls it
        /// every frame to draw the scene.
        /// </summary>
        public virtual void Render()
        {
        }

        /// <summary>
        /// Lets the queued entities join and the removed ones leave.
        /// </summary>
        internal void UpdateLists()
        {
            foreach (var entity in toRemove.ToArray())
            {
                if (entities.Remove(entity))
                {
                    entity.Removed();
                    entity.Scene = null;
                }
            }
            toRemove.Clear();
            foreach (var entity in toAdd.ToArray())
            {
                toAdd.Remove(entity);
                entities.Add(entity);
                entity.Scene = this;
                entity.Added();
            }
        }

        internal void Frame()
        {
            UpdateLists();
            var active = entities.Where(e => !pausedGroups.Contains(e.Group)).ToArray();
            foreach (var entity in active)
            {
                entity.UpdateFirst();
            }
            Update();
            foreach (var entity in active)
            {
                entity.UpdateInternal();
            }
            foreach (var graphic in graphics)
            {
                graphic.Update();
            }
        }

        internal static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// What the screen shows, in words: the scene's graphics, then each entity with its
        /// position and graphics.
        /// </summary>
        internal string Screen()
        {
            var screen = new StringBuilder();
            screen.AppendLine("screen " + GetType().Name + " camera " + Number(CameraX) + "," + Number(CameraY));
            foreach (var graphic in graphics)
            {
                screen.AppendLine("Scene " + graphic.Show());
            }
            foreach (var entity in entities)
            {
                screen.Append(entity.GetType().Name + " " + Number(entity.X) + "," + Number(entity.Y));
                foreach (var graphic in entity.Graphics)
                {
                    screen.Append(" | " + graphic.Show());
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }
    }
}
