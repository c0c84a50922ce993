/*
 * Checks a ROM's graphics-file list and the Asar wrapper directly, without the editor.
 * GraphicsFileInfoList is built from a Rom. It returns each file number's data, matches data back
 * to a number and hands out the first free number. Its XML keeps slots marked in use when the list
 * is rebuilt. The last test runs AsarAssembler on a ROM buffer with a patch that fails to
 * assemble.
 */
using System.IO;
using System.Linq;
using VisualGraphicsSelector;
using worldlib;
using Xunit;

namespace Tests
{
    public class GraphicsAndAssemblerTests
    {
        [Fact]
        public void RomGraphicsFilesAreListedAndMatched()
        {
            Rom rom = new Rom(Stand.NewRom(withPatch: false));
            GraphicsFileInfoList list = new GraphicsFileInfoList(rom);
            // Files 0x28 to 0x2B are 0x800 bytes each, and each file's data matches back to its
            // own number.
            for (int file = 0x28; file <= 0x2B; file++)
            {
                Assert.Equal(0x800, list.GetBitmapAt(file).Length);
                Assert.Equal(file, list.GetMatchingGraphicsSlot(list.GetBitmapAt(file).ToArray()));
            }
            Assert.Equal(0xC00, list.GetBitmapAt(0).Length);
            // Numbers 0x7F and 0x80 have no data, a blank buffer matches no number, and 0x80 is
            // the first free number.
            Assert.Null(list.GetBitmapAt(0x7F));
            Assert.Null(list.GetBitmapAt(0x80));
            Assert.Equal(-1, list.GetMatchingGraphicsSlot(new byte[0x800]));
            Assert.Equal(0x80, list.GetUnusedGraphicsSlot());
        }

        [Fact]
        public void ExGraphicsFilesStandForTheirNumberAndAreInsertedByLunarMagic()
        {
            string path = Stand.NewRom(withPatch: false);
            string exGfx80 = Path.Combine(Stand.Dir(path), "ExGraphics", "ExGFX80.bin");
            byte[] data = Enumerable.Range(0, 0x1000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(exGfx80, data);
            // ExGFX80.bin in the ExGraphics folder supplies number 0x80.
            Assert.Equal(data, new GraphicsFileInfoList(new Rom(path)).GetBitmapAt(0x80));

            //A file of the folder comes before the ROM's copy of its number.
            Stand.Run("LunarMagic.exe", "insert-exgfx \"" + path + "\"");
            // After insertion, rewriting the folder's file with three bytes still changes what
            // 0x80 returns.
            File.WriteAllBytes(exGfx80, new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, new GraphicsFileInfoList(new Rom(path)).GetBitmapAt(0x80));
        }

        [Fact]
        public void StragglersKeptInTheXmlAreNotHandedOutAgain()
        {
            string path = Stand.NewRom(withPatch: false);
            GraphicsFileInfoList list = new GraphicsFileInfoList(new Rom(path));
            int slot = list.GetUnusedGraphicsSlot();
            // Marking the first free slot as a used data slot and writing the XML makes a rebuilt
            // list skip that slot and give slot + 1.
            list.Info[slot].Straggler = true;
            list.Info[slot].Unused = false;
            list.Info[slot].DataSlot = true;
            list.Info[slot].Name = "Level 105's L3 BG tilemap (first half)";
            list.WriteXml(Stand.Dir(path), path);

            GraphicsFileInfoList reread = new GraphicsFileInfoList(new Rom(path));
            Assert.Equal(slot + 1, reread.GetUnusedGraphicsSlot());
            Assert.Equal("Level 105's L3 BG tilemap (first half)", reread.Info[slot].Name);
            Assert.True(reread.Info[slot].DataSlot);
        }

        [Fact]
        public void AsarErrorsLeaveTheBufferAsItWas()
        {
            string path = Stand.NewRom();
            string code = Path.Combine(Stand.Dir(path), "layer3code.asm");
            // The appended instruction makes the assembly fail, as the False result requires;
            // before is a copy used to prove that the buffer was left unchanged.
            File.AppendAllText(code, "\tLDA #$01\n");

            Rom rom = new Rom(path);
            byte[] before = rom.data.ToArray();
            AsarAssembler asar = new AsarAssembler();
            Assert.False(asar.PatchToRom(new Patch(Path.Combine(Stand.Dir(path), "layer3hack.asm")), rom.data));
            Assert.Equal(before, rom.data);
            Assert.NotEmpty(asar.Errors);
        }
    }
}
