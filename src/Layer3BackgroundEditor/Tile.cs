/*
 * Builds and caches images for one tile of a tilemap from a shared byte buffer and palette. The
 * constructor and setters store the tile's fields; GenerateBitmap lazily renders the unflipped
 * image for the current palette index into one of eight cache slots. It then returns a flipped
 * copy, so cached images always stay unflipped. Changing the tile index, palette or data empties
 * every slot, while flips and palette index need no clearing.
 */
using System.Drawing;
using System.Drawing.Imaging;

using worldlib;


namespace Layer3BackgroundEditor
{
    class Tile : TilemapEditor.Tile
    {

        public Tile(byte[] data, Palette palette, int tileIndex, bool xFlip, bool yFlip, int paletteIndex, bool priority)
        {
            Data = data;
            Palette = palette;
            TileIndex = tileIndex;
            FlipX = xFlip;
            FlipY = yFlip;
            PaletteIndex = paletteIndex;
            Priority = priority;
        }

        public override T Clone<T>()
        {
            // The copy shares the same Data array and Palette object, but it starts with its own
            // empty cache.
            return (T)(object)new Tile(Data, Palette, TileIndex, FlipX, FlipY, PaletteIndex, Priority);
        }

        public override void InvalidateGraphics()
        {
            // Every slot is cleared because each one may hold an image of the same tile under a
            // different palette.
            for (int i = 0; i < cachedBitmaps.Length; i++)
                cachedBitmaps[i] = null;
        }

        public override Bitmap GenerateBitmap()
        {
            // PaletteIndex selects the cache slot, so it must be 0 to 7 or this indexing throws.
            if(cachedBitmaps[PaletteIndex] == null)
            {
                byte[] bitmapData = new byte[16];

                // Each tile takes 16 bytes of Data, so TileIndex 3 copies bytes 48 through 63.
                // Data must hold at least TileIndex * 16 + 16 bytes.
                System.Array.Copy(Data, TileIndex * 16, bitmapData, 0, 16);

                // create unflipped bitmap
                cachedBitmaps[PaletteIndex] = IndexedBitmap.ToBitmap(bitmapData, Palette, 2, PaletteIndex);
            }

            // The result is a clone, so flipping it or disposing of it leaves the cached image
            // untouched.
            Bitmap ret = (Bitmap)cachedBitmaps[PaletteIndex].Clone();

            if (FlipX && FlipY)
            {
                // Flipping both ways is the same as a half turn.
                ret.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else if(FlipX)
            {
                ret.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            else if(FlipY)
            {
                // A half turn followed by a horizontal flip gives a vertical flip.
                ret.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            

            return ret;
        }

        public override TilemapEditor.Tile Clone()
        {
            return this.Clone<Tile>();
        }

        private int tileIndex;
        private bool xFlip;
        private bool yFlip;
        private int paletteIndex;
        private bool priority;
        private byte[] indexedBitmapData;
        private Palette palette;
        /// <summary>
        /// There is one slot per palette index, 0 to 7. A null slot is rendered again on the next
        /// GenerateBitmap call.
        /// </summary>
        private Bitmap[] cachedBitmaps = new Bitmap[8];



        public int TileIndex
        {
            set
            {
                this.tileIndex = value;
                markAllToRefresh();
            }
            get
            {
                return this.tileIndex;
            }
        }

        public bool FlipX
        {
            set
            {
                // No refresh is needed because GenerateBitmap applies flips after it reads the
                // cache.
                this.xFlip = value;
            }
            get
            {
                return this.xFlip;
            }
        }

        public bool FlipY
        {
            set
            {
                this.yFlip = value;
            }
            get
            {
                return this.yFlip;
            }
        }

        public int PaletteIndex
        {
            set
            {
                // The cache is not cleared, since each palette index has its own slot.
                this.paletteIndex = value;
            }
            get
            {
                return this.paletteIndex;
            }
        }

        public bool Priority
        {
            set
            {
               this.priority = value;
            }
            get
            {
                return this.priority;
            }
        }

        public Palette Palette
        {
            set
            {
                this.palette = value;
                markAllToRefresh();
            }
            get
            {
                return this.palette;
            }
        }

        public byte[] Data
        {
            set
            {
                this.indexedBitmapData = value;
                markAllToRefresh();
            }
            get
            {
                return this.indexedBitmapData;
            }
        }

        private void markAllToRefresh()
        {
            cachedBitmaps[0] = null;
            cachedBitmaps[1] = null;
            cachedBitmaps[2] = null;
            cachedBitmaps[3] = null;
            cachedBitmaps[4] = null;
            cachedBitmaps[5] = null;
            cachedBitmaps[6] = null;
            cachedBitmaps[7] = null;
        }

        private void markCurrentToRefresh()
        {
            cachedBitmaps[PaletteIndex] = null;
        }
    }
}
