/*
 * Reads a layer's tiles row by row, CSV only; TiledSharp also reads base64 data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

// Stand-in for the TiledSharp map reader (see README.md): one tile layer, its tiles row by row.
namespace TiledSharp
{
    public class TmxLayer
    {
        public string Name;
        public List<TmxLayerTile> Tiles = new List<TmxLayerTile>();

        public TmxLayer(XElement layer)
        {
            Name = (string)layer.Attribute("name");
            int width = (int)layer.Attribute("width");
            var data = layer.Element("data");
            if ((string)data.Attribute("encoding") != "csv")
            {
                throw new NotSupportedException("only CSV layer data is read");
            }
            var gids = data.Value.Split(new[] { ',', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < gids.Length; i++)
            {
                Tiles.Add(new TmxLayerTile(uint.Parse(gids[i]), i % width, i / width));
            }
        }
    }
}
