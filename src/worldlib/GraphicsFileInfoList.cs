using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using worldlib;

namespace VisualGraphicsSelector
{
    public class GraphicsFileInfo
    {
        public string Name;
        //Written into ExGraphics by this program, and so maybe not in the ROM yet.
        public bool Straggler;
        public bool Unused = true;
        //Holds data (such as a tilemap) rather than graphics.
        public bool DataSlot;
    }

    //Graphics files 0x000-0xFFF of a ROM, decompressed. A file ExGraphics/ExGFX<hex>.bin beside the ROM
    //stands for its number before the ROM's own copy: it is what Lunar Magic inserts next.
    public class GraphicsFileInfoList
    {
        public GraphicsFileInfo[] Info = new GraphicsFileInfo[0x1000];
        byte[][] files = new byte[0x1000][];

        public GraphicsFileInfoList(Rom rom)
        {
            string romDirectory = Path.GetDirectoryName(Path.GetFullPath(rom.FilePath));
            for (int i = 0; i < files.Length; i++)
            {
                string exGfxFile = Path.Combine(romDirectory, "ExGraphics", "ExGFX" + i.ToString("X") + ".bin");
                files[i] = i >= 0x80 && File.Exists(exGfxFile) ? File.ReadAllBytes(exGfxFile) : rom.GetGraphicsFile(i);
                Info[i] = new GraphicsFileInfo { Name = (i < 0x80 ? "GFX" + i.ToString("X2") : "ExGFX" + i.ToString("X")), Unused = files[i] == null };
            }

            string xmlPath = GetXmlPath(romDirectory, rom.FilePath);
            if (!File.Exists(xmlPath))
                return;
            foreach (XElement file in XDocument.Load(xmlPath).Root.Elements("File"))
            {
                Info[Convert.ToInt32((string)file.Attribute("Number"), 16)] = new GraphicsFileInfo
                {
                    Name = (string)file.Attribute("Name"),
                    Straggler = (bool)file.Attribute("Straggler"),
                    Unused = (bool)file.Attribute("Unused"),
                    DataSlot = (bool)file.Attribute("DataSlot")
                };
            }
        }

        static string GetXmlPath(string romDirectory, string romPath)
        {
            return Path.Combine(romDirectory, Path.GetFileNameWithoutExtension(romPath) + ".graphicsfiles.xml");
        }

        public byte[] GetBitmapAt(int index)
        {
            return index >= 0 && index < files.Length && index != 0x7F ? files[index] : null;
        }

        public void SetBitmapAt(int index, byte[] data)
        {
            files[index] = data;
        }

        public int GetMatchingGraphicsSlot(byte[] data)
        {
            for (int i = 0; i < files.Length; i++)
                if (GetBitmapAt(i) != null && files[i].SequenceEqual(data))
                    return i;
            return -1;
        }

        //An ExGFX number that neither the ROM, its ExGraphics folder nor a used entry holds.
        public int GetUnusedGraphicsSlot()
        {
            for (int i = 0x80; i < files.Length; i++)
                if (files[i] == null && Info[i].Unused && !Info[i].Straggler)
                    return i;
            return -1;
        }

        //Keeps the entries that differ from a plain file in a file beside the ROM, read back by the constructor.
        public void WriteXml(string romDirectory, string romPath)
        {
            XElement root = new XElement("GraphicsFiles");
            for (int i = 0; i < Info.Length; i++)
            {
                if (!Info[i].Straggler && !Info[i].DataSlot && Info[i].Unused == (files[i] == null))
                    continue;
                root.Add(new XElement("File", new XAttribute("Number", i.ToString("X")), new XAttribute("Name", Info[i].Name ?? ""),
                    new XAttribute("Straggler", Info[i].Straggler), new XAttribute("Unused", Info[i].Unused),
                    new XAttribute("DataSlot", Info[i].DataSlot)));
            }
            new XDocument(root).Save(GetXmlPath(romDirectory, romPath));
        }
    }
}
