// STAND-IN for Lunar Magic, the Super Mario World level editor that starts Layer 3 Background Editor.
// It is not Lunar Magic and holds nothing of the game: it makes a small ROM laid out by the public facts
// that worldlib reads ROMs by, inserts the files of ExGraphics/ into a ROM, and starts the editor as Lunar Magic does.
//   LunarMagic new <rom> [--sa1] [--original-compression]
//   LunarMagic insert-exgfx <rom>
//   LunarMagic edit <rom> <level, hex>
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

static class LunarMagic
{
    static int Main(string[] args)
    {
        string command = args.Length >= 2 ? args[0] : "";
        if (command == "new")
            New(args[1], args.Contains("--sa1"), args.Contains("--original-compression"));
        else if (command == "insert-exgfx")
            InsertExGfx(args[1]);
        else if (command == "edit" && args.Length == 3)
            Edit(args[1], Convert.ToInt32(args[2], 16));
        else
        {
            Console.Error.WriteLine("usage: LunarMagic new <rom> [--sa1] [--original-compression] | insert-exgfx <rom> | edit <rom> <level, hex>");
            return 1;
        }
        return 0;
    }

    //The ROM's banks $00-$3F, where LoROM and SA-1 map alike.
    static int Pc(int snes)
    {
        return ((snes >> 16) & 0x3F) * 0x8000 + (snes & 0x7FFF);
    }

    static int Snes(int pc)
    {
        return ((pc / 0x8000) << 16) | 0x8000 | (pc % 0x8000);
    }

    static void WriteLong(byte[] rom, int snes, int value)
    {
        for (int i = 0; i < 3; i++)
            rom[Pc(snes) + i] = (byte)(value >> (i * 8));
    }

    static int ReadLong(byte[] rom, int snes)
    {
        return rom[Pc(snes)] | (rom[Pc(snes) + 1] << 8) | (rom[Pc(snes) + 2] << 16);
    }

    static void Fill(byte[] rom, int snes, int length, byte value)
    {
        for (int i = 0; i < length; i++)
            rom[Pc(snes) + i] = value;
    }

    //Stores data as LC_LZ2 direct-copy chunks (which LC_LZ3 reads the same) at a PC offset; returns the offset after it.
    static int Store(byte[] rom, int pc, byte[] data)
    {
        for (int done = 0; done < data.Length; )
        {
            int length = Math.Min(1024, data.Length - done);
            rom[pc++] = (byte)(0xE0 | ((length - 1) >> 8));
            rom[pc++] = (byte)(length - 1);
            Array.Copy(data, done, rom, pc, length);
            pc += length;
            done += length;
        }
        rom[pc++] = 0xFF;
        return pc;
    }

    //Reads back what Store wrote.
    static byte[] Load(byte[] rom, int pc)
    {
        MemoryStream data = new MemoryStream();
        while (rom[pc] != 0xFF)
        {
            int length = ((rom[pc] & 3) << 8 | rom[pc + 1]) + 1;
            data.Write(rom, pc + 2, length);
            pc += 2 + length;
        }
        return data.ToArray();
    }

    static void New(string romPath, bool sa1, bool originalCompression)
    {
        byte[] rom = new byte[0x200000];
        Encoding.ASCII.GetBytes("SUPER MARIOWORLD     ").CopyTo(rom, Pc(0x00FFC0));
        rom[Pc(0x00FFD5)] = (byte)(sa1 ? 0x23 : 0x20);
        Encoding.ASCII.GetBytes("Lunar Magic Version 3.31").CopyTo(rom, Pc(0x0FF0A0));
        rom[Pc(0x008229)] = 0xAC;
        //The original decompression routine, or a JSL to one of Lunar Magic's.
        rom[Pc(0x00B8E3)] = (byte)(originalCompression ? 0x8B : 0x22);

        //GFX00-31: 3bpp, but for the 2bpp layer 3 files GFX28-2B; each byte differs by file and place.
        int pc = Pc(0x088000);
        for (int file = 0; file < 0x32; file++)
        {
            byte[] gfx = new byte[file >= 0x28 && file <= 0x2B ? 0x800 : 0xC00];
            for (int i = 0; i < gfx.Length; i++)
                gfx[i] = (byte)((uint)((i + 1) * (file + 3)) * 2654435761u >> 24);
            //Layer 3 tile $FC, which fills an empty background, is blank as in the game.
            if (file == 0x29)
                Array.Clear(gfx, 0x7C * 16, 16);
            int address = Snes(pc);
            rom[Pc(0x00B992 + file)] = (byte)address;
            rom[Pc(0x00B9C4 + file)] = (byte)(address >> 8);
            rom[Pc(0x00B9F6 + file)] = (byte)(address >> 16);
            pc = Store(rom, pc, gfx);
        }

        //Sprite GFX sets (set 0 is SMW's 00 01 13 02) and level headers: level n uses sprite set n % 16.
        for (int set = 0; set < 16; set++)
            new byte[] { 0x00, 0x01, (byte)(0x13 + set % 8), (byte)(0x02 + set % 8) }.CopyTo(rom, Pc(0x00A8C3 + set * 4));
        for (int level = 0; level < 0x200; level++)
        {
            int header = 0x108000 + level * 8;
            WriteLong(rom, 0x05E000 + level * 3, header);
            rom[Pc(header) + 2] = (byte)(level % 16);
        }

        //No ExGFX yet, Lunar Magic's per-level ExGFX lists not in force, custom palettes for levels 105 and 106 only.
        Fill(rom, 0x0FF600, 0x80 * 3, 0xFF);
        WriteLong(rom, 0x0FF937, 0x118000);
        Fill(rom, 0x118000, 0xF00 * 3, 0xFF);
        WriteLong(rom, 0x0FF7FF, 0x128000);
        Fill(rom, 0x0EF600, 0x200 * 3, 0xFF);
        for (int k = 0; k < 2; k++)
        {
            int level = 0x105 + k;
            int block = Snes(Pc(0x138000) + k * 0x202);
            WriteLong(rom, 0x0EF600 + level * 3, block);
            for (int color = 0; color < 0x101; color++)
            {
                int value = (color * 0x2C5 + level * 0x1234) & 0x7FFF;
                rom[Pc(block) + color * 2] = (byte)value;
                rom[Pc(block) + color * 2 + 1] = (byte)(value >> 8);
            }
        }

        File.WriteAllBytes(romPath, rom);
        Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(romPath)), "ExGraphics"));
    }

    //Lunar Magic's "insert ExGFX": every ExGraphics/ExGFX<hex>.bin is stored anew, from PC 0x100000 on, with the
    //files inserted before that are no longer in the folder, and its pointer set.
    static void InsertExGfx(string romPath)
    {
        byte[] rom = File.ReadAllBytes(romPath);
        string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(romPath)), "ExGraphics");

        int pc = 0x100000;
        byte[][] files = new byte[0x1000][];
        for (int number = 0x80; number < 0x1000; number++)
        {
            string path = Path.Combine(folder, "ExGFX" + number.ToString("X") + ".bin");
            int pointer = ReadLong(rom, PointerAddress(rom, number));
            if (File.Exists(path))
                files[number] = File.ReadAllBytes(path);
            else if (pointer != 0 && pointer != 0xFFFFFF && Pc(pointer) >= pc)
                files[number] = Load(rom, Pc(pointer));
        }
        for (int number = 0x80; number < 0x1000; number++)
        {
            if (files[number] == null)
                continue;
            WriteLong(rom, PointerAddress(rom, number), Snes(pc));
            pc = Store(rom, pc, files[number]);
        }
        File.WriteAllBytes(romPath, rom);
    }

    static int PointerAddress(byte[] rom, int number)
    {
        return number < 0x100 ? 0x0FF600 + (number - 0x80) * 3 : ReadLong(rom, 0x0FF937) + (number - 0x100) * 3;
    }

    //Lunar Magic starts the editor with the ROM's path, its folder and the level number in hex.
    static void Edit(string romPath, int level)
    {
        string fullPath = Path.GetFullPath(romPath);
        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layer3BackgroundEditor.exe"),
            "\"" + fullPath + "\" \"" + Path.GetDirectoryName(fullPath) + "\" " + level.ToString("X"));
    }
}
