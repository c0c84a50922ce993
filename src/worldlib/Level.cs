using System;

namespace worldlib
{
    public class Level
    {
        Rom rom;
        int number;

        internal Level(Rom rom, int number)
        {
            this.rom = rom;
            this.number = number;
        }

        int CustomPaletteAddress
        {
            // Each level has a three-byte SNES pointer in the table at 0x0EF600; level 0x105 reads
            // its pointer at 0x0EF600 + 0x30F.
            get { return rom.ReadLongSfc(0x0EF600 + number * 3); }
        }

        public bool UsesCustomPalette()
        {
            int address = CustomPaletteAddress;
            // A pointer whose upper two bytes are zero, or one of all FF bytes, means the level
            // has no custom palette.
            return (address >> 8) != 0 && address != 0xFFFFFF;
        }

        //The level's colors in CGRAM order; a level without a custom palette gets an all-black one.
        public Palette GetPalette()
        {
            // 0x200 bytes are 256 two-byte colors; they stay zero when there is no custom palette.
            byte[] cgram = new byte[0x200];
            if (UsesCustomPalette())
                Array.Copy(rom.data, rom.SnesToPc(CustomPaletteAddress) + 2, cgram, 0, cgram.Length);
            return new Palette(cgram);
        }

        //Writes the colors into the level's custom palette block, after its back area color; a level without one is left as it is.
        public void SetPalette(Palette palette)
        {
            if (UsesCustomPalette())
                palette.ToArray().CopyTo(rom.data, rom.SnesToPc(CustomPaletteAddress) + 2);
        }

        //SP1-SP4: the sprite GFX set of the level header, unless Lunar Magic's ExGFX list for the level says otherwise.
        public GraphicsSlot[] GetSpriteGraphicsSlots()
        {
            int headerAddress = rom.ReadLongSfc(0x05E000 + number * 3);
            int spriteSet = rom.ReadByteSfc(headerAddress + 2) & 0xF;
            int listAddress = rom.ReadLongSfc(0x0FF7FF) + number * 32;
            // Bit 15 of the list's first word switches the whole list on; without it the header's
            // set is used.
            bool listInForce = (ReadWord(listAddress) & 0x8000) != 0;

            GraphicsSlot[] slots = new GraphicsSlot[4];
            for (int i = 0; i < 4; i++)
            {
                int file = rom.ReadByteSfc(0x00A8C3 + spriteSet * 4 + i);
                // The slot words run backwards: SP1 is word 11 (offset 22) and SP4 is word 8
                // (offset 16). 0x7F keeps the header's file, and only the low 12 bits name a file.
                int listed = ReadWord(listAddress + (11 - i) * 2);
                if (listInForce && listed != 0x7F)
                    file = listed & 0xFFF;
                slots[i] = new GraphicsSlot(rom, file);
            }
            return slots;
        }

        int ReadWord(int address)
        {
            // Little-endian: low byte first.
            return rom.ReadByteSfc(address) | (rom.ReadByteSfc(address + 1) << 8);
        }
    }

    //A graphics file loaded into one of a level's slots.
    public class GraphicsSlot
    {
        Rom rom;
        public int File { get; private set; }

        internal GraphicsSlot(Rom rom, int file)
        {
            this.rom = rom;
            File = file;
        }

        //The file as 4bpp tiles (SMW's 3bpp files widened); an empty slot gives blank tiles.
        public byte[] Decompress()
        {
            byte[] data = rom.GetGraphicsFile(File);
            if (data == null)
                return new byte[0x1000];
            // 0xC00 bytes is taken to be a 3bpp file; anything else is returned as it is.
            return data.Length == 0xC00 ? Lz.Widen3BppTo4Bpp(data) : data;
        }
    }
}
