using System.Collections.Generic;
using System.IO;

// Stand-in for the Otter engine (headless, see README.md): layers of tiles cut from a tile sheet.
namespace Otter
{
    public class Tilemap : Graphic
    {
        string source;
        Dictionary<string, Dictionary<(int, int), int>> layers = new Dictionary<string, Dictionary<(int, int), int>>();
        public string DefaultLayerName = "0";

        /// <summary>
        /// Fails when the tile sheet is missing, as the engine does.
        /// </summary>
        public Tilemap(string source, int width, int height, int tileWidth, int tileHeight)
        {
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("tile sheet not found", source);
            }
            this.source = source;
            Width = width;
            Height = height;
        }

        public void AddLayer(string name, int depth)
        {
            layers[name] = new Dictionary<(int, int), int>();
        }

        /// <summary>
        /// Sets the tile at grid position x, y to the sheet's tile index; -1 clears it.
        /// </summary>
        public void SetTile(int x, int y, int index, string layer)
        {
            if (!layers.ContainsKey(layer))
            {
                throw new KeyNotFoundException("no tilemap layer " + layer);
            }
            if (index < 0)
            {
                layers[layer].Remove((x, y));
            }
            else
            {
                layers[layer][(x, y)] = index;
            }
        }

        public override string Describe()
        {
            int count = 0;
            foreach (var layer in layers.Values)
            {
                count += layer.Count;
            }
            return "tilemap " + source + " " + count + " tiles";
        }
    }
}
