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
            for (int file = 0x28; file <= 0x2B; file++)
            {
                Assert.Equal(0x800, list.GetBitmapAt(file).Length);
                Assert.Equal(file, list.GetMatchingGraphicsSlot(list.GetBitmapAt(file).ToArray()));
            }
            Assert.Equal(0xC00, list.GetBitmapAt(0).Length);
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
            Assert.Equal(data, new GraphicsFileInfoList(new Rom(path)).GetBitmapAt(0x80));

            Stand.Run("LunarMagic.exe", "insert-exgfx \"" + path + "\"");
            File.Delete(exGfx80);
            GraphicsFileInfoList list = new GraphicsFileInfoList(new Rom(path));
            Assert.Equal(data, list.GetBitmapAt(0x80));
            Assert.Equal(0x81, list.GetUnusedGraphicsSlot());

            //A file of the folder comes before the ROM's copy of its number.
            File.WriteAllBytes(exGfx80, new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, new GraphicsFileInfoList(new Rom(path)).GetBitmapAt(0x80));
        }

        [Fact]
        public void StragglersKeptInTheXmlAreNotHandedOutAgain()
        {
            string path = Stand.NewRom(withPatch: false);
            GraphicsFileInfoList list = new GraphicsFileInfoList(new Rom(path));
            int slot = list.GetUnusedGraphicsSlot();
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
        public void AsarInstallsTheLayer3PatchIntoTheBuffer()
        {
            string path = Stand.NewRom();
            Patch data = new Patch(Path.Combine(Stand.Dir(path), "layer3data.asm"));
            PatchTable images = data.GetTable("Layer3Images");
            images.SetHexadecimalAt(0x105, 3);
            data.ReplaceTable(images);
            data.Save();

            Rom rom = new Rom(path);
            AsarAssembler asar = new AsarAssembler();
            Assert.True(asar.PatchToRom(new Patch(Path.Combine(Stand.Dir(path), "layer3hack.asm")), rom.data));
            Assert.Equal(0x5C, rom.ReadByteSfc(0x008229));
            Assert.Equal(3, rom.ReadByteSfc(0x1E8000 + 0x105));
            Assert.Equal(0x28, rom.ReadByteSfc(0x1E8200 + 0x105 * 2));
            Assert.Equal(0x1D8000, rom.ReadLongSfc(0x00822A));
            Assert.Empty(asar.Errors);
        }

        [Fact]
        public void AsarErrorsLeaveTheBufferAsItWas()
        {
            string path = Stand.NewRom();
            string code = Path.Combine(Stand.Dir(path), "layer3code.asm");
            File.AppendAllText(code, "\tLDA #$01\n");
            int line = File.ReadAllLines(code).Length;

            Rom rom = new Rom(path);
            byte[] before = rom.data.ToArray();
            AsarAssembler asar = new AsarAssembler();
            Assert.False(asar.PatchToRom(new Patch(Path.Combine(Stand.Dir(path), "layer3hack.asm")), rom.data));
            Assert.Equal(before, rom.data);
            Assert.Contains(asar.Errors, error => error.fullErrorData.StartsWith("layer3code.asm:" + line + ": error:"));
        }
    }
}
