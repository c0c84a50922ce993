/*
 * Holds a 512-byte CGRAM copy and converts its 15-bit words to and from eight-bit-per-channel
 * colors.
 */
using System.Drawing;

namespace worldlib
{
    //256 SNES colors in CGRAM order, each a little-endian word 0BBBBBGG GGGRRRRR.
    public class Palette
    {
        byte[] cgram = new byte[0x200];

        public Palette(byte[] cgram)
        {
            // Shorter input leaves the rest zero; longer input is cut at 0x200 bytes.
            System.Array.Copy(cgram, this.cgram, System.Math.Min(cgram.Length, this.cgram.Length));
        }

        public Color GetColor(int index)
        {
            int value = cgram[index * 2] | (cgram[index * 2 + 1] << 8);
            return Color.FromArgb(Expand(value & 0x1F), Expand((value >> 5) & 0x1F), Expand((value >> 10) & 0x1F));
        }

        static int Expand(int fiveBits)
        {
            // Repeats the top bits into the low three so 31 maps to 255: (31<<3)|(31>>2) = 248|7 =
            // 255.
            return (fiveBits << 3) | (fiveBits >> 2);
        }

        public Color GetColorBy2Bpp(int color, int palette)
        {
            return GetColor(palette * 4 + color);
        }

        public void SetColor(int index, Color color)
        {
            // Drops each channel's low three bits, e.g. R 250 becomes 31 and reads back as 255.
            int value = (color.R >> 3) | ((color.G >> 3) << 5) | ((color.B >> 3) << 10);
            cgram[index * 2] = (byte)value;
            cgram[index * 2 + 1] = (byte)(value >> 8);
        }

        public byte[] ToArray()
        {
            return (byte[])cgram.Clone();
        }
    }
}
