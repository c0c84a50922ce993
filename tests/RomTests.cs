/*
 * Checks that Rom reads images made by the executable Stand.NewRom runs: per-level palettes, a
 * 0x200-byte header kept through Close, the UsesSa1 and CompressionType flags, refusal of a
 * damaged image, and sprite graphics slots. It then checks the Lz decoder and IndexedBitmap
 * against hand-built inputs. Each Rom test gets its own folder from Stand.NewRom, so changing
 * rom.data or a file never reaches another test. Expected colors are 15-bit values, with red in
 * bits 0-4, green in 5-9 and blue in 10-14, each part widened to 8 bits.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using worldlib;
using Xunit;

namespace Tests
{
    public class RomTests
    {
        //The stand-in's color i of a level's custom palette (CGRAM order).
        static Color StandInColor(int level, int i)
        {
            // The value is masked to 15 bits. For level 0 and i = 0 it is 0x2C5 = 709, so red =
            // 709 & 0x1F = 5, green = (709 >> 5) & 0x1F = 22 and blue = 709 >> 10 = 0.
            int value = ((i + 1) * 0x2C5 + level * 0x1234) & 0x7FFF;
            // Copying the top bits into the low ones maps 0 to 0 and 31 to 255 (248 | 7); 5
            // becomes 41 and 22 becomes 181.
            Func<int, int> expand = five => (five << 3) | (five >> 2);
            return Color.FromArgb(expand(value & 0x1F), expand((value >> 5) & 0x1F), expand(value >> 10));
        }

        [Fact]
        public void OpensStandInRomWithLevelPalettes()
        {
            Rom rom = new Rom(Stand.NewRom());
            // A newly made image gives level 0x105 a custom palette and level 0 none, and the rest
            // of the test relies on both.
            Assert.True(rom.GetLevel(0x105).UsesCustomPalette());
            Assert.False(rom.GetLevel(0).UsesCustomPalette());
            Palette palette = rom.GetLevel(0x105).GetPalette();
            //A level without a custom palette has no block to write into.
            byte[] before = (byte[])rom.data.Clone();
            rom.GetLevel(0).SetPalette(palette);
            Assert.Equal(before, rom.data);
            // The first 32 palette colors are read as 8 rows of 4, so index row * 4 + color must
            // come back from GetColorBy2Bpp(color, row); row 2, color 3 is index 11.
            for (int row = 0; row < 8; row++)
                for (int color = 0; color < 4; color++)
                    Assert.Equal(StandInColor(0x105, row * 4 + color).ToArgb(), palette.GetColorBy2Bpp(color, row).ToArgb());
            Assert.False(rom.UsesSa1);
            Assert.Equal(Rom.CompressionOption.lz2, rom.CompressionType);
            Assert.Equal(0xAC, rom.ReadByteSfc(0x8229));
        }

        [Fact]
        public void HeaderedRomOpensTheSameAndKeepsItsHeader()
        {
            // The same plain image is opened twice below, as is and behind the header, and both
            // must give the same palette.
            string plain = Stand.NewRom(withPatch: false);
            string headered = Path.Combine(Stand.Dir(plain), "headered.smc");
            byte[] header = Enumerable.Range(0, 0x200).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(headered, header.Concat(File.ReadAllBytes(plain)).ToArray());

            Rom rom = new Rom(headered);
            Assert.Equal(new Rom(plain).GetLevel(0x105).GetPalette().ToArray(), rom.GetLevel(0x105).GetPalette().ToArray());
            // rom.data holds the image without its header, so index 0x1234 must land at file
            // offset 0x200 + 0x1234 after Close.
            rom.data[0x1234] = 0x56;
            rom.Close();
            byte[] written = File.ReadAllBytes(headered);
            // Close writes the header back in front of the 0x200000 data bytes, so the file stays
            // 512 + 2,097,152 bytes long.
            Assert.Equal(0x200 + 0x200000, written.Length);
            Assert.Equal(header, written.Take(0x200));
            Assert.Equal(0x56, written[0x200 + 0x1234]);
        }

        [Fact]
        public void Sa1AndOriginalCompressionAreRecognized()
        {
            Assert.True(new Rom(Stand.NewRom("--sa1", false)).UsesSa1);
            Assert.Equal(Rom.CompressionOption.v0similar, new Rom(Stand.NewRom("--original-compression", false)).CompressionType);
        }

        [Fact]
        public void RefusesWhatIsNotAnSmwRomSavedByLunarMagic()
        {
            string rom = Stand.NewRom(withPatch: false);
            byte[] data = File.ReadAllBytes(rom);
            // Twenty bytes at file offset 0x7F0A0 of an image with no header are zeroed, and Open
            // must then throw; any exception type passes.
            Array.Clear(data, 0x7F0A0, 20);
            File.WriteAllBytes(rom, data);
            Assert.ThrowsAny<Exception>(() => new Rom().Open(rom));
        }

        [Fact]
        public void SpriteSlotsComeFromTheSpriteSetUnlessLunarMagicsListIsInForce()
        {
            Rom rom = new Rom(Stand.NewRom(withPatch: false));
            GraphicsSlot[] slots = rom.GetLevel(0x105).GetSpriteGraphicsSlots();
            Assert.Equal(new[] { 0x00, 0x01, 0x18, 0x07 }, slots.Select(slot => slot.File));
            byte[] gfx00 = rom.GetGraphicsFile(0);
            // Slot 0's data is widened: the first 16 bytes are copied unchanged, then bytes 16 and
            // 17 of file 0 appear at 16 and 18, each followed by a zero, for 0x1000 bytes in all.
            byte[] wide = slots[0].Decompress();
            Assert.Equal(0x1000, wide.Length);
            Assert.Equal(gfx00.Take(16), wide.Take(16));
            Assert.Equal(new byte[] { gfx00[16], 0, gfx00[17], 0 }, wide.Skip(16).Take(4));

            //Level 105's list: AN2 bit 15 set, SP4 = file 28, SP3 = $7F (the set's file stays).
            int list = rom.SnesToPc(rom.ReadLongSfc(0x0FF7FF) + 0x105 * 32);
            rom.data[list + 1] = 0x80;
            rom.data[list + 16] = 0x28;
            rom.data[list + 18] = 0x7F;
            slots = rom.GetLevel(0x105).GetSpriteGraphicsSlots();
            // Once the list is in force, slot 1 goes from 0x01 to 0x00, slot 2 keeps 0x18 through
            // the $7F and slot 3 takes 0x28. Slot 3's Decompress equals the graphics file
            // unwidened, unlike slot 0 above.
            Assert.Equal(new[] { 0x00, 0x00, 0x18, 0x28 }, slots.Select(slot => slot.File));
            Assert.Equal(rom.GetGraphicsFile(0x28), slots[3].Decompress());
        }

        [Fact]
        public void Lz2CommandsDecode()
        {
            // The top three bits of a command byte are the command and the low five are its length
            // minus one: 0x44 is command 2 for 5 bytes, and 0x63 fills 0xFE, 0xFF, 0x00, 0x01,
            // wrapping at a byte.
            byte[] stream =
            {
                0x02, 1, 2, 3,              //direct copy
                0x22, 9,                    //byte fill x3
                0x44, 7, 8,                 //word fill x5
                0x63, 0xFE,                 //increasing fill x4
                0x82, 0x00, 0x01,           //repeat x3 from offset 1
                0xE0, 0x01, 4, 5,           //long form direct copy x2
                0xFF
            };
            // The repeat offset 0x00 0x01 is read high byte first and counts from the start of the
            // output, giving 2, 3, 9. In the long form 0xE0 0x01, bits 2-4 of the first byte give
            // command 0, and the length is ((0xE0 & 3) << 8 | 0x01) + 1 = 2.
            Assert.Equal(new byte[] { 1, 2, 3, 9, 9, 9, 7, 8, 7, 8, 7, 0xFE, 0xFF, 0, 1, 2, 3, 9, 4, 5 }, Lz.Decompress(stream, 0, false));
        }

        [Fact]
        public void Lz3CommandsDecode()
        {
            // With the last argument true, a first offset byte with bit 7 set is a one-byte
            // relative distance: 0x84 gives (0x84 & 0x7F) + 1 = 5 back from output length 5, so
            // index 0, which copies 1 and 0x80.
            byte[] stream =
            {
                0x02, 0x01, 0x80, 0x03,     //direct copy
                0x61,                       //zero fill x2
                0x81, 0x84,                 //repeat x2, relative: 5 back
                0xA1, 0x00, 0x00,           //bit-reversed repeat x2 from offset 0
                0xC2, 0x00, 0x02,           //backwards repeat x3 from absolute offset 2
                0xFF
            };
            // The bit-reversed repeat turns 1 and 0x80 at offset 0 into 0x80 and 1, and the
            // backwards repeat reads indices 2, 1, 0 to give 3, 0x80, 1.
            Assert.Equal(new byte[] { 1, 0x80, 3, 0, 0, 1, 0x80, 0x80, 1, 3, 0x80, 1 }, Lz.Decompress(stream, 0, true));
        }

        [Fact]
        public void TwoBppTileDrawsItsColorsWithColorZeroTransparent()
        {
            byte[] cgram = new byte[0x200];
            for (int i = 0; i < 0x100; i++)
                cgram[i * 2] = (byte)i;         //red = index & 0x1F
            byte[] tile = new byte[16];
            tile[0] = 0xC0;                     //row 0: pixel 0 plane 0, pixel 1 plane 0
            tile[1] = 0xA0;                     //row 0: pixel 0 plane 1, pixel 2 plane 1
            // Plane 0 gives bit 0 and plane 1 gives bit 1, leftmost pixel in bit 7, so pixels 0 to
            // 3 are 3, 1, 2 and 0. Palette row 3 of four colors then maps pixel 0 to color 3 * 4 +
            // 3 = 15, widened to 123.
            Bitmap bitmap = IndexedBitmap.ToBitmap(tile, new Palette(cgram), 2, 3);
            Assert.Equal(new Size(8, 8), bitmap.Size);
            Assert.Equal(Color.FromArgb((15 << 3) | (15 >> 2), 0, 0).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb((13 << 3) | (13 >> 2), 0, 0).ToArgb(), bitmap.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.FromArgb((14 << 3) | (14 >> 2), 0, 0).ToArgb(), bitmap.GetPixel(2, 0).ToArgb());
            // Pixel value 0 is drawn fully transparent, not in color 12.
            Assert.Equal(0, bitmap.GetPixel(3, 0).A);
        }
    }
}
