using System;

// Stand-in for the Otter engine (headless, see README.md): a grid of tiles, each set tile a solid
// box of the tile size.
namespace Otter
{
    public class GridCollider : Collider
    {
        bool[,] tiles;
        int tileWidth, tileHeight;

        public GridCollider(int width, int height, int tileWidth, int tileHeight, params int[] tags) : base(width, height, tags)
        {
            this.tileWidth = tileWidth;
            this.tileHeight = tileHeight;
            tiles = new bool[width / tileWidth, height / tileHeight];
        }

        public void SetTile(int x, int y, bool collidable = true)
        {
            tiles[x, y] = collidable;
        }

        public override bool Overlaps(float left, float top, float width, float height)
        {
            int x0 = Math.Max(0, (int)Math.Floor((left - Left) / tileWidth));
            int y0 = Math.Max(0, (int)Math.Floor((top - Top) / tileHeight));
            int x1 = Math.Min(tiles.GetLength(0) - 1, (int)Math.Ceiling((left + width - Left) / tileWidth) - 1);
            int y1 = Math.Min(tiles.GetLength(1) - 1, (int)Math.Ceiling((top + height - Top) / tileHeight) - 1);
            for (int x = x0; x <= x1; x++)
            {
                for (int y = y0; y <= y1; y++)
                {
                    if (tiles[x, y])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
