// STAND-IN for asar, the SNES assembler (a native program that no package registry serves).
// It is not asar: it assembles only what the Layer 3 Customizer patch files use - lorom, sa1rom, header,
// org, labels, !defines, db/dw/dl, incsrc and ; comments - into the ROM for real, and for any other line
// prints "file:line: error: ..." and exits with 1 without writing the ROM.
//   asar patch.asm rom.smc
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Reads the patch and its incsrc files into one list of lines, assembles that list twice so a
/// label can be used before the line that defines it, and writes the changed bytes back over the
/// ROM file. Any error goes to standard error with exit code 1.
/// </summary>
static class Asar
{
    class AsmException : Exception
    {
        public AsmException(string message) : base(message) { }
    }

    class SourceLine
    {
        public string File;
        public int Number;
        public string Text;

        public AsmException Error(string message)
        {
            return new AsmException(File + ":" + Number + ": error: " + message);
        }
    }

    static Dictionary<string, int> labels = new Dictionary<string, int>();

    static int Main(string[] args)
    {
        try
        {
            byte[] rom = File.ReadAllBytes(args[1]);
            List<SourceLine> lines = new List<SourceLine>();
            Read(args[0], args[0], lines);
            Assemble(lines, rom, false);
            Assemble(lines, rom, true);
            File.WriteAllBytes(args[1], rom);
            return 0;
        }
        catch (AsmException e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
        catch (IOException e)
        {
            Console.Error.WriteLine("error: " + e.Message);
            return 1;
        }
    }

    //The lines of a file, with those of the files it incsrc's (relative to it) in their place.
    static void Read(string path, string shownName, List<SourceLine> lines)
    {
        string[] text = File.ReadAllLines(path);
        for (int i = 0; i < text.Length; i++)
        {
            SourceLine line = new SourceLine { File = shownName, Number = i + 1, Text = text[i].Split(';')[0].Trim() };
            Match incsrc = Regex.Match(line.Text, "^incsrc\\s+\"(.+)\"$", RegexOptions.IgnoreCase);
            if (!incsrc.Success)
                lines.Add(line);
            else if (!File.Exists(Path.Combine(Path.GetDirectoryName(path), incsrc.Groups[1].Value)))
                throw line.Error("file '" + incsrc.Groups[1].Value + "' not found");
            else
                Read(Path.Combine(Path.GetDirectoryName(path), incsrc.Groups[1].Value), incsrc.Groups[1].Value, lines);
        }
    }

    //The first pass finds the labels' addresses, the second writes the bytes.
    static void Assemble(List<SourceLine> lines, byte[] rom, bool write)
    {
        Dictionary<string, string> defines = new Dictionary<string, string>();
        bool sa1 = false;
        int pc = -1;
        foreach (SourceLine line in lines)
        {
            Match define = Regex.Match(line.Text, @"^!(\w+)\s*=\s*(.+)$");
            if (define.Success)
            {
                defines[define.Groups[1].Value] = define.Groups[2].Value;
                continue;
            }
            string text = Regex.Replace(line.Text, @"!(\w+)", m =>
            {
                if (!defines.ContainsKey(m.Groups[1].Value))
                    throw line.Error("define '" + m.Groups[1].Value + "' not found");
                return defines[m.Groups[1].Value];
            });

            Match label = Regex.Match(text, @"^(\w+):\s*(.*)$");
            if (label.Success)
            {
                if (pc == -1)
                    throw line.Error("label before any org");
                labels[label.Groups[1].Value] = pc;
                text = label.Groups[2].Value;
            }

            string[] words = text.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0].ToLower() : "";
            string operand = words.Length > 1 ? words[1].Trim() : "";
            if (command == "")
                continue;
            else if (command == "lorom" || command == "sa1rom")
                sa1 = command == "sa1rom";
            else if (command == "header")
                continue;
            else if (command == "org")
                pc = Value(operand, line, true);
            else if (command == "db" || command == "dw" || command == "dl")
            {
                if (pc == -1)
                    throw line.Error("data before any org");
                int size = "bwl".IndexOf(command[1]) + 1;
                foreach (string item in operand.Split(','))
                {
                    int value = Value(item.Trim(), line, write);
                    for (int i = 0; i < size && write; i++)
                    {
                        int offset = Map(pc + i, sa1);
                        if (offset >= rom.Length)
                            throw line.Error("address $" + (pc + i).ToString("X6") + " is outside the ROM");
                        rom[offset] = (byte)(value >> (i * 8));
                    }
                    pc += size;
                }
            }
            else
                throw line.Error("unknown command '" + text + "'");
        }
    }

    static int Map(int snes, bool sa1)
    {
        int bank = (snes >> 16) & 0xFF;
        if (!sa1)
            return (bank & 0x7F) * 0x8000 + (snes & 0x7FFF);
        if (bank >= 0xC0)
            return ((bank >> 4) & 3) * 0x100000 + (snes & 0xFFFFF);
        return new[] { 0, 1, 0, 0, 2, 3, 0, 0 }[bank >> 5] * 0x100000 + ((bank & 0x1F) << 15) + (snes & 0x7FFF);
    }

    //$hex, %binary or a label; labels count as 0 until the first pass has found them.
    static int Value(string text, SourceLine line, bool labelsKnown)
    {
        // Only $hex, %binary and bare label names are accepted. A plain decimal number such as 10,
        // or arithmetic such as Label+2, gives a "can't parse" error here, whereas asar evaluates
        // both.
        if (Regex.IsMatch(text, @"^\$[0-9A-Fa-f]{1,8}$"))
            return (int)Convert.ToUInt32(text.Substring(1), 16);
        if (Regex.IsMatch(text, "^%[01]{1,32}$"))
            return (int)Convert.ToUInt32(text.Substring(1), 2);
        if (!Regex.IsMatch(text, @"^[A-Za-z_]\w*$"))
            throw line.Error("can't parse '" + text + "'");
        if (labels.ContainsKey(text))
            return labels[text];
        if (labelsKnown)
            throw line.Error("label '" + text + "' not found");
        return 0;
    }
}
