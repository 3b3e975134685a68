// Stand-in for the Otter engine (headless, see README.md): a line or lines of text.
namespace Otter
{
    public class Text : Graphic
    {
        public string String;
        public int FontSize;
        public int Shadow;
        public Color ShadowColor = Color.Black;
        public float OutlineThickness;

        public Text(int fontSize = 16) : this("", fontSize)
        {
        }

        public Text(string str, int fontSize = 16)
        {
            String = str;
            FontSize = fontSize;
        }

        /// <summary>
        /// The height of one line: the font size and a little room.
        /// </summary>
        public float LineSpacing
        {
            get { return FontSize + 2; }
        }

        public override string Describe()
        {
            return "text \"" + String.Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }
}
