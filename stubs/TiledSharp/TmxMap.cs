using System.Collections.Generic;
using System.Xml.Linq;

// Stand-in for the TiledSharp map reader (see README.md): reads a Tiled .tmx map's size and its
// layers, in file order, with their CSV tile data.
namespace TiledSharp
{
    public class TmxMap
    {
        public int Width;
        public int Height;
        public List<TmxLayer> Layers = new List<TmxLayer>();

        public TmxMap(string filename)
        {
            var map = XDocument.Load(filename).Root;
            Width = (int)map.Attribute("width");
            Height = (int)map.Attribute("height");
            foreach (var layer in map.Elements("layer"))
            {
                Layers.Add(new TmxLayer(layer));
            }
        }
    }
}
