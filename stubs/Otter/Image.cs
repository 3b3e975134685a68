using System.IO;

// Stand-in for the Otter engine (headless, see README.md): an image file or a plain rectangle.
namespace Otter
{
    public class Image : Graphic
    {
        protected string source;

        /// <summary>
        /// Fails when the file is missing, as the engine does.
        /// </summary>
        public Image(string source)
        {
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("image not found", source);
            }
            this.source = source;
        }

        Image()
        {
        }

        public static Image CreateRectangle(int width, int height)
        {
            return CreateRectangle(width, height, Color.White);
        }

        public static Image CreateRectangle(int width, int height, Color color)
        {
            return new Image { Width = width, Height = height, Color = color };
        }

        public override string Describe()
        {
            return source != null ? "image " + source : "rectangle " + Width + "x" + Height + " " + Color;
        }
    }
}
