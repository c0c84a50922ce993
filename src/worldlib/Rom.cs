/*
 * Loads a ROM file, setting aside a 0x200-byte copier header, and checks its title and a Lunar
 * Magic signature. Reads go through SnesToPc, whose LoROM or SA-1 layout follows the map byte.
 * Graphics pointers come from the game's split tables for files 0x00-0x31, a table at $0FF600 for
 * 0x80-0xFF and one pointed to from $0FF937 for 0x100-0xFFF, each decompressed in the format found
 * at load. Close writes header and data back to the opened path.
 */
using System;
using System.IO;
using System.Text;

namespace worldlib
{
    //A Super Mario World ROM as Lunar Magic leaves it.
    public class Rom : IDisposable
    {
        public enum CompressionOption { v0similar, lz2, lz3 }

        public byte[] data;
        byte[] header = new byte[0];

        public string FilePath { get; private set; }

        public Rom()
        {
        }

        public Rom(string path)
        {
            Open(path);
        }

        public void Open(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            // A size 0x200 past a multiple of 0x8000 counts as headered, e.g. 0x80200 bytes give a
            // 0x200 header and 0x80000 of data.
            header = new byte[file.Length % 0x8000 == 0x200 ? 0x200 : 0];
            Array.Copy(file, header, header.Length);
            data = new byte[file.Length - header.Length];
            Array.Copy(file, header.Length, data, 0, data.Length);
            // The length check comes first so reading the title cannot run past a small file's
            // data.
            if (data.Length < 0x80000 || ReadString(0x00FFC0, 21) != "SUPER MARIOWORLD     ")
                throw new InvalidDataException(path + " is not a Super Mario World ROM.");
            if (ReadString(0x0FF0A0, 20) != "Lunar Magic Version ")
                throw new InvalidDataException(path + " has not been saved by Lunar Magic.");
            FilePath = path;
            CompressionType = FindCompressionType();
        }

        public bool UsesSa1
        {
            // Every address mapping depends on this byte, so data must be loaded before any read.
            get { return data[0x7FD5] == 0x23; }
        }

        public CompressionOption CompressionType { get; private set; }

        //The original game's own routine stands at $00B8E3; Lunar Magic's options put a JSL there.
        CompressionOption FindCompressionType()
        {
            if (ReadByteSfc(0x00B8E3) != 0x22)
                return CompressionOption.v0similar;
            byte[] gfx00 = TryDecompress(ReadPointer(0x00B992, 0x32, 0), false);
            // A JSL means a Lunar Magic format: GFX00 decoding as LC_LZ2 to exactly 0xC00 bytes
            // means LC_LZ2, anything else, a failure too, means LC_LZ3.
            return gfx00 != null && gfx00.Length == 0xC00 ? CompressionOption.lz2 : CompressionOption.lz3;
        }

        public int SnesToPc(int address)
        {
            int bank = (address >> 16) & 0xFF;
            if (!UsesSa1)
                return ((bank & 0x7F) * 0x8000) + (address & 0x7FFF);
            if (bank >= 0xC0)
                return ((bank >> 4) & 3) * 0x100000 + (address & 0xFFFFF);
            int[] megabytes = { 0, 1, -1, -1, 2, 3 };
            // Banks $00-$1F map to megabyte 0, $20-$3F to 1, $80-$9F to 2 and $A0-$BF to 3, e.g.
            // $818000 gives 0x200000 + 0x8000 = 0x208000.
            return megabytes[bank >> 5] * 0x100000 + ((bank & 0x1F) << 15) + (address & 0x7FFF);
        }

        public byte ReadByteSfc(int address)
        {
            return data[SnesToPc(address)];
        }

        public int ReadLongSfc(int address)
        {
            int pc = SnesToPc(address);
            return data[pc] | (data[pc + 1] << 8) | (data[pc + 2] << 16);
        }

        string ReadString(int address, int length)
        {
            return Encoding.ASCII.GetString(data, SnesToPc(address), length);
        }

        //SMW's own files have their address split into three tables of low, high and bank bytes.
        int ReadPointer(int lowTable, int tableSize, int index)
        {
            // E.g. file 3 reads $00B995, $00B9C7 and $00B9F6 + 3 = $00B9F9.
            return ReadByteSfc(lowTable + index) | (ReadByteSfc(lowTable + tableSize + index) << 8) |
                (ReadByteSfc(lowTable + tableSize * 2 + index) << 16);
        }

        byte[] TryDecompress(int address, bool lz3)
        {
            try
            {
                return Lz.Decompress(data, SnesToPc(address), lz3);
            }
            catch (Exception)
            {
                return null;
            }
        }

        //The decompressed contents of graphics file 0x00-0xFFF, or null where there is none.
        public byte[] GetGraphicsFile(int number)
        {
            int address;
            // Numbers 0x32-0x7F match no branch and give null.
            if (number >= 0 && number < 0x32)
                address = ReadPointer(0x00B992, 0x32, number);
            else if (number >= 0x80 && number < 0x100)
                address = ReadLongSfc(0x0FF600 + (number - 0x80) * 3);
            else if (number >= 0x100 && number < 0x1000 && IsPointer(ReadLongSfc(0x0FF937)))
                address = ReadLongSfc(ReadLongSfc(0x0FF937) + (number - 0x100) * 3);
            else
                return null;
            // 0 and 0xFFFFFF both mark an empty slot.
            if (!IsPointer(address))
                return null;
            return TryDecompress(address, CompressionType == CompressionOption.lz3);
        }

        static bool IsPointer(int address)
        {
            return address != 0 && address != 0xFFFFFF;
        }

        public Level GetLevel(int number)
        {
            return new Level(this, number);
        }

        public void Close()
        {
            // Writing the header back keeps the file's layout as it was read.
            byte[] file = new byte[header.Length + data.Length];
            header.CopyTo(file, 0);
            data.CopyTo(file, header.Length);
            File.WriteAllBytes(FilePath, file);
        }

        public void Dispose()
        {
            data = null;
        }
    }
}
