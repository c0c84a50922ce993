/*
 * Reads, edits and saves tables and definitions in the assembly patch files of a fresh patched ROM
 * folder. Patch parses one file, and GetTable returns a table by its label. The tests hand each
 * edited table back through ReplaceTable before calling Save. They check values, entry counts and
 * comments, and check that lines left alone keep their bytes.
 */
using System;
using System.IO;
using System.Linq;
using worldlib;
using Xunit;

namespace Tests
{
    public class PatchTests
    {
        static string PatchFile(string name)
        {
            // Each call makes a new ROM folder, so no two tests share files.
            return Path.Combine(Stand.Dir(Stand.NewRom(withPatch: true)), name);
        }

        [Fact]
        public void StandInTablesReadAsWritten()
        {
            Patch data = new Patch(PatchFile("layer3data.asm"));
            // Layer3ExGFX tables have one entry per level, 0x200 in all; L3TilemapGFXFiles has two
            // entries per image, 16 for 8 images.
            Assert.Equal(0x200, data.GetTable("Layer3ExGFX2").Count);
            Assert.Equal(0x29, data.GetTable("Layer3ExGFX2").GetIntegerAt(0x105));
            Assert.Equal(0x2B, data.GetTable("Layer3ExGFX4").GetIntegerAt(0x1FF));
            Assert.Equal(0, data.GetTable("Layer3Images").GetIntegerAt(0x105));
            Assert.Equal(16, data.GetTable("L3TilemapGFXFiles").Count);
            Assert.Equal(0x7F, data.GetTable("L3TilemapGFXFiles").GetIntegerAt(15));
            Assert.Equal(0x5000, data.GetTable("L3ImageVRAMStart").GetIntegerAt(7));

            PatchTable main = data.GetTable("L3BehaviorMainPtrs");
            // Entry 1 is a label, not a number, and its row keeps the comment text with its
            // leading space; entry 7 is the integer 0xFFFFFF.
            Assert.False(main.At(1).IsInteger());
            Assert.Equal(" Scroll horizontally", main.GetRowContainingIndex(1).CommentString);
            Assert.True(main.At(7).IsInteger());
            Assert.True(main.At(7).IntegerValue == 0xFFFFFF);

            Patch ssb = new Patch(PatchFile("ssb.asm"));
            // A definition comes back as its text with the $ included, and as null when it is
            // absent; an unknown table name throws instead.
            Assert.Equal("$1F8000", ssb.GetDefinitionValue("FREESPACE"));
            Assert.Null(ssb.GetDefinitionValue("NOSUCHDEFINE"));
            Assert.Equal(0x80, ssb.GetTable("LevelGFXLoc").GetIntegerAt(0x105));
            Assert.Equal(0x24, ssb.GetTable("LevelIRQ").GetIntegerAt(0x105));
            Assert.Equal(0u, ssb.GetTable("LevelSBProp").At(0x105).IntegerValue);
            Assert.Throws<ArgumentException>(() => ssb.GetTable("NoSuchTable"));
        }

        [Fact]
        public void SetEntriesAreSavedAndEveryOtherLineStaysAsItWas()
        {
            string path = PatchFile("ssb.asm");
            // The file is converted to CRLF first, so the test checks that saving keeps Windows
            // line endings byte for byte.
            File.WriteAllText(path, File.ReadAllText(path).Replace("\n", "\r\n"));
            byte[] before = File.ReadAllBytes(path);

            Patch patch = new Patch(path);
            PatchTable gfx = patch.GetTable("LevelGFXLoc");
            PatchTable properties = patch.GetTable("LevelSBProp");
            // A hex value keeps the table's $XX form and a binary value its eight-digit % form, so
            // 11 becomes %00001011.
            gfx.SetHexadecimalAt(0x105, 0xA3);
            properties.SetBinaryAt(0x105, 11);
            patch.ReplaceTable(gfx);
            patch.ReplaceTable(properties);
            patch.Save();

            Patch reopened = new Patch(path);
            Assert.Equal(0xA3, reopened.GetTable("LevelGFXLoc").GetIntegerAt(0x105));
            Assert.Equal(11, reopened.GetTable("LevelSBProp").GetIntegerAt(0x105));
            // Splitting on '\n' leaves '\r' at the end of each line, so equal line counts and
            // exactly these two changed lines show that every other line is unchanged.
            string[] oldLines = System.Text.Encoding.UTF8.GetString(before).Split('\n');
            string[] newLines = reopened.RawString.Split('\n');
            Assert.Equal(oldLines.Length, newLines.Length);
            var changed = Enumerable.Range(0, oldLines.Length).Where(i => oldLines[i] != newLines[i]).Select(i => newLines[i]).ToList();
            Assert.Equal(new[]
            {
                "\tdb $80,$80,$80,$80,$80,$A3,$80,$80\t;Levels 100-107\r",
                "\tdb %00000000,%00000000,%00000000,%00000000,%00000000,%00001011,%00000000,%00000000\t;Levels 100-107\r"
            }, changed);
        }

        [Fact]
        public void ResizeAddsRowsInTheTablesFormatAndCommentsAreSaved()
        {
            string path = PatchFile("layer3data.asm");
            Patch patch = new Patch(path);
            PatchTable vram = patch.GetTable("L3ImageVRAMStart");
            PatchTable files = patch.GetTable("L3TilemapGFXFiles");
            //As FindEmptyBackgroundImageSlot grows the tables by one image.
            int count = Math.Min(vram.Count, files.Count);
            // The new entries match the asserted layout: a "\tdw $5000" row for the ninth VRAM
            // start and one "$007F,$007F" row for the new file pair.
            vram.Resize(count + 1, 0x5000, 2, 8);
            files.Resize(count * 2 + 2, 127, 2, 2);
            PatchTableRow row = files.GetRowContainingIndex(files.Count - 1);
            // The new last row gets a comment and spacing that label it like the existing "image
            // 08" row.
            row.CommentString = " image 09";
            row.PreCommentSpaceString = "\t\t\t\t";
            files.SetRowContainingIndex(files.Count - 1, row);
            patch.ReplaceTable(vram);
            patch.ReplaceTable(files);
            patch.Save();

            string text = File.ReadAllText(path);
            Assert.Contains("\tdw $007F,$007F\t\t\t\t; image 08\n\tdw $007F,$007F\t\t\t\t; image 09\nL3ImageVRAMStart:", text);
            Assert.Contains("$5000,$5000\n\tdw $5000\nL3BehaviorInitPtrs:", text);
            Patch reopened = new Patch(path);
            Assert.Equal(9, reopened.GetTable("L3ImageVRAMStart").Count);
            Assert.Equal(0x5000, reopened.GetTable("L3ImageVRAMStart").GetIntegerAt(8));
            Assert.Equal(18, reopened.GetTable("L3TilemapGFXFiles").Count);
            Assert.Equal(127, reopened.GetTable("L3TilemapGFXFiles").GetIntegerAt(17));

            //A table on the file's last line, with no line break after it.
            File.WriteAllText(path, "Last:\r\n\tdw $0001\r\n\tdw $0002");
            patch = new Patch(path);
            PatchTable last = patch.GetTable("Last");
            last.Resize(4, 0x7F, 2, 2);
            patch.ReplaceTable(last);
            Assert.Equal("Last:\r\n\tdw $0001\r\n\tdw $0002\r\n\tdw $007F,$007F\r\n", patch.RawString);
        }
    }
}
