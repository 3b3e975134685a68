// Stand-in for the TiledSharp map reader (see README.md): one tile of a layer; gid 0 is no tile.
namespace TiledSharp
{
    public class TmxLayerTile
    {
        public int Gid;
        public int X;
        public int Y;

        public TmxLayerTile(uint id, int x, int y)
        {
            Gid = (int)id;
            X = x;
            Y = y;
        }
    }
}
