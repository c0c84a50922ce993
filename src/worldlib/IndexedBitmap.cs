/*
 * Decodes SNES bitplane tile data into a 32-bit ARGB bitmap, coloring each pixel from one palette
 * row whose size follows from bpp.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace worldlib
{
    public static class IndexedBitmap
    {
        //Draws SNES planar tiles, 16 to a row; color 0 is transparent.
        public static Bitmap ToBitmap(byte[] data, Palette palette, int bpp, int paletteIndex)
        {
            int tileSize = bpp * 8;
            int tileCount = data.Length / tileSize;
            int width = Math.Min(16, tileCount) * 8;
            // Rounds up to whole rows of 16 tiles, e.g. 40 tiles give a 128x24 bitmap; trailing
            // bytes short of a tile are dropped.
            int height = (tileCount + 15) / 16 * 8;
            int[] pixels = new int[width * height];

            for (int tile = 0; tile < tileCount; tile++)
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                    {
                        int color = 0;
                        for (int plane = 0; plane < bpp; plane++)
                        {
                            // Planes come in pairs interleaved by row: for 4bpp, planes 0/1 fill
                            // the first 16 bytes, two per row, and planes 2/3 the next 16.
                            int b = data[tile * tileSize + (plane / 2) * 16 + y * 2 + (plane & 1)];
                            color |= ((b >> (7 - x)) & 1) << plane;
                        }
                        if (color != 0)
                            pixels[(tile / 16 * 8 + y) * width + tile % 16 * 8 + x] =
                                palette.GetColor(paletteIndex * (1 << bpp) + color).ToArgb();
                    }

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData locked = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(pixels, y * width, locked.Scan0 + y * locked.Stride, width);
            bitmap.UnlockBits(locked);
            return bitmap;
        }
    }
}
