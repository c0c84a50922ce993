using System.Drawing;

namespace TilemapEditor
{
    //A cell of a tilemap; the program that uses the editor says what a tile is and how it looks.
    public abstract class Tile
    {
        public abstract Tile Clone();

        public abstract T Clone<T>() where T : Tile;

        //Forgets any picture made before, so the next GenerateBitmap draws the tile anew.
        public abstract void InvalidateGraphics();

        public abstract Bitmap GenerateBitmap();
    }

    public class Tilemap
    {
        Tile[,] tiles = new Tile[0, 0];

        public int Width
        {
            get { return tiles.GetLength(0); }
        }

        public int Height
        {
            get { return tiles.GetLength(1); }
        }

        public void Resize(int width, int height)
        {
            Tile[,] resized = new Tile[width, height];
            for (int y = 0; y < System.Math.Min(height, Height); y++)
                for (int x = 0; x < System.Math.Min(width, Width); x++)
                    resized[x, y] = tiles[x, y];
            tiles = resized;
        }

        bool Contains(int x, int y)
        {
            return x >= 0 && y >= 0 && x < Width && y < Height;
        }

        //Cells outside the tilemap are left out.
        public void SetAt(int x, int y, Tile tile)
        {
            if (Contains(x, y))
                tiles[x, y] = tile;
        }

        public Tile GetAt(int x, int y)
        {
            return Contains(x, y) ? tiles[x, y] : null;
        }

        //The cells of an area, as copies of the tiles or as the tiles themselves.
        internal Tilemap Copy(Rectangle area, bool cloneTiles = true)
        {
            Tilemap copy = new Tilemap();
            copy.Resize(area.Width, area.Height);
            for (int y = 0; y < area.Height; y++)
                for (int x = 0; x < area.Width; x++)
                {
                    Tile tile = GetAt(area.X + x, area.Y + y);
                    copy.SetAt(x, y, tile == null || !cloneTiles ? tile : tile.Clone());
                }
            return copy;
        }

        //Puts the tiles themselves into the cells from a place on.
        internal void Place(Tilemap tiles, Point at)
        {
            for (int y = 0; y < tiles.Height; y++)
                for (int x = 0; x < tiles.Width; x++)
                    SetAt(at.X + x, at.Y + y, tiles.GetAt(x, y));
        }
    }
}
