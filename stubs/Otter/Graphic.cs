// Stand-in for the Otter engine (headless, see README.md): something an entity or scene shows;
// Describe tells in words what it would draw.
namespace Otter
{
    public abstract class Graphic
    {
        public float X, Y;
        public float OriginX, OriginY;
        public float ScaleX = 1, ScaleY = 1;
        public float Alpha = 1;
        public bool FlippedX;
        public Color Color = Color.White;
        public int Width, Height;

        public float Scale
        {
            get { return ScaleX; }
            set { ScaleX = ScaleY = value; }
        }

        public void CenterOrigin()
        {
            OriginX = Width / 2f;
            OriginY = Height / 2f;
        }

        public virtual void Update()
        {
        }

        public abstract string Describe();

        /// <summary>
        /// What Describe says, with the alpha when it is not 1.
        /// </summary>
        internal string Show()
        {
            return Describe() + (Alpha != 1 ? " alpha " + Scene.Number(Alpha) : "");
        }
    }
}
