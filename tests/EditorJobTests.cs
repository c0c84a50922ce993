/*
 * Drives the layer 3 background editor end to end through its form, menus and dialogs, and checks
 * what it shows and what it writes to the patch files, the ExGraphics folder and the ROM. Each
 * test builds a fresh ROM folder with Stand.NewRom and opens Form1 on a level, through Stand.Start
 * or the constructor. It answers the message boxes and dialogs it expects, in the order they
 * appear, through an Answers scope. It reads private controls and fields by name with Stand.Get.
 * Cells are checked through Describe, so an expected string such as "002 x- p3" gives the tile
 * index, X flip, Y flip and palette.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Layer3BackgroundEditor;
using worldlib;
using Xunit;
using Editor = TilemapEditor.TilemapEditor;

namespace Tests
{
    public class EditorJobTests
    {
        /// <summary>
        /// Reads the tile at cell (x, y) by taking the private backgroundEditor control off the
        /// form and casting its tile to the layer 3 Tile type.
        /// </summary>
        static Layer3BackgroundEditor.Tile TileAt(Form1 form, int x, int y)
        {
            return (Layer3BackgroundEditor.Tile)Stand.Get<Editor>(form, "backgroundEditor").GetTileAt(x, y);
        }

        //Index, X flip and palette of a cell.
        internal static string Describe(Form1 form, int x, int y)
        {
            Layer3BackgroundEditor.Tile tile = TileAt(form, x, y);
            // Three hex digits of index, then x or - for X flip, y or - for Y flip, then p and the
            // palette; for example, tile 2 X-flipped in palette 3 reads "002 x- p3".
            return tile.TileIndex.ToString("X3") + (tile.FlipX ? " x" : " -") + (tile.FlipY ? "y" : "-") + " p" + tile.PaletteIndex;
        }

        [Fact]
        public void StartsOnLevel105WithItsEmptyBackgroundGraphicsAndPalette()
        {
            string rom = Stand.NewRom();
            // Yes answers the notice that the hack is not installed yet, and Messages.Single
            // checks that no other box appeared.
            using (Answers answers = new Answers(Answers.Press("Yes")))
            {
                Form1 form = new Form1(rom, Stand.Dir(rom), 0x105);
                form.Show();
                Assert.Contains("does not appear to have the layer 3 background hack installed", answers.Messages.Single());
                // An empty background shows tile 0FC, unflipped, in palette 0, down to the last
                // cell (63, 63) of the 64x64 map.
                Assert.Equal("0FC -- p0", Describe(form, 63, 63));
                byte[] graphics = Stand.Get<byte[]>(form, "allIndexedGraphics");
                Rom opened = new Rom(rom);
                // Graphics files 0x28 to 0x2B fill the four 0x800-byte slots of allIndexedGraphics
                // in order, with slot n at offset n * 0x800.
                for (int slot = 0; slot < 4; slot++)
                    Assert.Equal(opened.GetGraphicsFile(0x28 + slot), graphics.Skip(slot * 0x800).Take(0x800));
                Assert.Equal(opened.GetLevel(0x105).GetPalette().ToArray(), Stand.Get<Palette>(form, "palette").ToArray());
                // Opening creates the settings file, which is left empty when no patch folder is
                // named.
                Assert.Equal("", File.ReadAllText(Path.Combine(Stand.Dir(rom), "Settings", "Layer3BackgroundEditor.txt")));
                form.Dispose();
            }
        }

        [Fact]
        public void StartRefusesWhatItCannotEdit()
        {
            string rom = Stand.NewRom();
            using (Answers answers = new Answers(Answers.Press("Yes"), Answers.Press("OK")))
            {
                // Level 0 is refused: Yes answers the not-installed notice, OK answers the
                // custom-palette error, and the form is left hidden.
                Form1 form = Stand.Start(rom, 0);
                Application.DoEvents();
                Assert.Contains("does not use a custom palette", answers.Messages.Last());
                Assert.False(form.Visible);
            }

            string noPatch = Stand.NewRom(withPatch: false);
            // Without the patch the answers are Yes, then Cancel on the missing-patch prompt, then
            // OK on the refusal that follows it.
            using (Answers answers = new Answers(Answers.Press("Yes"), Answers.Press("Cancel"), Answers.Press("OK")))
            {
                Stand.Start(noPatch, 0x105).Dispose();
                Assert.Contains("Could not find the Layer 3 Customizer patch", answers.Messages[0]);
                Assert.Contains("cannot be edited without zenraren's Layer 3 Customizer patch", answers.Messages[1]);
            }

            //A patch folder named in the settings is used.
            Directory.CreateDirectory(Path.Combine(Stand.Dir(noPatch), "Settings"));
            // The settings file holds the folder name "patch"; copying a fresh ROM's .asm files
            // there lets the editor find the patch, so only the not-installed notice needs an
            // answer.
            File.WriteAllText(Path.Combine(Stand.Dir(noPatch), "Settings", "Layer3BackgroundEditor.txt"), "patch");
            Directory.CreateDirectory(Path.Combine(Stand.Dir(noPatch), "patch"));
            foreach (string file in Directory.GetFiles(Stand.Dir(Stand.NewRom())).Where(file => file.EndsWith(".asm")))
                File.Copy(file, Path.Combine(Stand.Dir(noPatch), "patch", Path.GetFileName(file)));
            Stand.Start(noPatch, 0x105, Answers.Press("Yes")).Dispose();

            using (Answers answers = new Answers(Answers.Press("OK")))
            {
                // An SA-1 ROM is refused with a single message, and the form is not shown.
                Form1 form = Stand.Start(Stand.NewRom("--sa1"), 0x105);
                Application.DoEvents();
                Assert.Contains("This ROM uses the SA-1, but this version of the Layer 3 Customizer patch does not", answers.Messages.Single());
                Assert.False(form.Visible);
            }

            // A text file given as the ROM fails to open and ends start-up with one message.
            string notARom = Path.Combine(Stand.Dir(rom), "notes.txt");
            File.WriteAllText(notARom, "text");
            using (Answers answers = new Answers(Answers.Press("OK")))
            {
                Form1 form = Stand.Start(notARom, 0x105);
                Application.DoEvents();
                Assert.StartsWith("Could not open your ROM", answers.Messages.Single());
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void ProgramChecksItsArgumentsAndReportsErrors()
        {
            Type program = typeof(Form1).Assembly.GetType("Layer3BackgroundEditor.Program");
            using (Answers answers = new Answers(Answers.Press("OK")))
            {
                // Main is not public, so it is called by reflection with an empty argument array
                // to reach the argument check.
                program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
                Assert.StartsWith("Internal error: Program must be launched with three arguments", answers.Messages.Single());
            }

            string logs = Path.Combine(Stand.Bin, "Logs");
            // Log files that already exist are set aside, so the one written by this call can be
            // found by difference.
            string[] before = Directory.Exists(logs) ? Directory.GetFiles(logs) : new string[0];
            using (new Answers(Answers.Press("Ignore")))
                Program.Application_ThreadException(null, new ThreadExceptionEventArgs(new InvalidOperationException("boom")));
            string log = Directory.GetFiles(logs, "*.log").Except(before).Single();
            Assert.Contains("boom", File.ReadAllText(log));
            // Polls up to 100 times at 100 ms, about ten seconds, for a copy of the log with .sent
            // appended to its name.
            for (int wait = 0; wait < 100 && !File.Exists(log + ".sent"); wait++)
                Thread.Sleep(100);
            Assert.Contains("boom", File.ReadAllText(log + ".sent"));
        }

        //Places selector tiles 1-2 with priority at (10,5), flips them, gives them palette 3, and saves.
        static string PlaceFlipPaintAndSave()
        {
            string rom = Stand.NewRom();
            // Priority is ticked before placing, so the placed cells carry the priority bit that
            // shows up in the saved bytes.
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            Stand.Get<CheckBox>(form, "priorityCheckBox").Checked = true;
            // Pixel columns 8 to 16 of the selector's first row are tiles 1 and 2, and pixel (80,
            // 40) on the background is cell (10, 5).
            Stand.Drag(Stand.Get<Editor>(form, "tileSelector"), 8, 0, 16, 0);
            Stand.Click(Stand.Get<Editor>(form, "backgroundEditor"), 10 * 8, 5 * 8);
            // Flipping the two-tile selection horizontally also mirrors its order: tile 2 ends up
            // at x = 10 and tile 1 at x = 11, both X-flipped.
            Stand.Menu(form, "flipHorizontallyToolStripMenuItem");
            Stand.Menu(form, "palette3ToolStripMenuItem");
            Assert.Equal("002 x- p3", Describe(form, 10, 5));
            Assert.Equal("001 x- p3", Describe(form, 11, 5));
            // Yes confirms the save and OK answers the success message; after that the form is
            // either disposed or hidden.
            using (Answers answers = new Answers(Answers.Press("Yes"), Answers.Press("OK")))
            {
                Stand.Menu(form, "saveToolStripMenuItem");
                Assert.StartsWith("Background saved successfully!", answers.Messages.Last());
            }
            Assert.True(form.IsDisposed || !form.Visible);
            return rom;
        }

        [Fact]
        public void SavedBackgroundIsInThePatchTheExGraphicsAndTheRomAndLoadsAgain()
        {
            string rom = PlaceFlipPaintAndSave();
            string dir = Stand.Dir(rom);
            // The save put level 0x105 on image 1, whose tilemap halves are ExGraphics files 0x80
            // and 0x81, and labelled the image in a comment.
            Patch data = new Patch(Path.Combine(dir, "layer3data.asm"));
            Assert.Equal(1, data.GetTable("Layer3Images").GetIntegerAt(0x105));
            Assert.Equal(new[] { 0x80, 0x81 }, new[] { 0, 1 }.Select(data.GetTable("L3TilemapGFXFiles").GetIntegerAt));
            Assert.Contains("; image 01 - used by at least level 105", data.RawString);
            byte[] top = File.ReadAllBytes(Path.Combine(dir, "ExGraphics", "ExGFX80.bin"));
            // Each cell is a 2-byte entry in rows 32 cells wide, so cell (10, 5) starts at byte (5
            // * 32 + 10) * 2 = 340.
            int cell = (5 * 32 + 10) * 2;
            // High byte 0x6C is X flip 0x40 | priority 0x20 | palette 3 << 2; the third cell is
            // the empty tile 0FC.
            Assert.Equal(new byte[] { 0x02, 0x6C, 0x01, 0x6C, 0xFC, 0x00 }, top.Skip(cell).Take(6));
            // The second half, which holds rows 32 to 63, is also a full 0x1000-byte file.
            Assert.Equal(0x1000, File.ReadAllBytes(Path.Combine(dir, "ExGraphics", "ExGFX81.bin")).Length);

            // The ROM's table at $1E8000, indexed by level, holds the same image number as
            // Layer3Images.
            Rom saved = new Rom(rom);
            Assert.Equal(0x5C, saved.ReadByteSfc(0x008229));
            Assert.Equal(1, saved.ReadByteSfc(0x1E8000 + 0x105));

            //Lunar Magic inserts the ExGFX; the editor then shows the background from the ROM.
            Stand.Run("LunarMagic.exe", "insert-exgfx \"" + rom + "\"");
            // Deleting the folder after insertion makes the reopened editor read the tilemap from
            // the ROM.
            Directory.Delete(Path.Combine(dir, "ExGraphics"), true);
            Form1 reopened = Stand.Start(rom, 0x105);
            Assert.Equal("002 x- p3", Describe(reopened, 10, 5));
            Assert.Equal("001 x- p3", Describe(reopened, 11, 5));
            reopened.Dispose();

            // Level 0x106 starts empty; importing level 105 through the dialog copies that level's
            // background into it.
            Form1 other = Stand.Start(rom, 0x106);
            Assert.Equal("0FC -- p0", Describe(other, 10, 5));
            using (new Answers(Answers.Dialog<SelectBackgroundFromROMForm>(d => Stand.Find<TextBox>(d, "levelTextBox").Text = "105", "OK")))
                Stand.Menu(other, "toolStripMenuItem4");
            Assert.Equal("002 x- p3", Describe(other, 10, 5));
            other.Dispose();
        }

        [Fact]
        public void ImportFromLevelRefusesANumberThatIsNoLevel()
        {
            string rom = Stand.NewRom();
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            using (Answers answers = new Answers(
                Answers.Dialog<SelectBackgroundFromROMForm>(d =>
                {
                    // The box is read as hex, so 200 is 0x200, one past the highest level 0x1FF;
                    // OK raises the error box, and Cancel then closes the dialog.
                    Stand.Find<TextBox>(d, "levelTextBox").Text = "200";
                    Answers.Press("OK")(d);
                }, "Cancel"),
                Answers.Press("OK")))
            {
                Stand.Menu(form, "toolStripMenuItem4");
                Assert.StartsWith("Please enter a level number from 0 to 1FF", answers.Messages.Single());
            }
            form.Dispose();
        }

        /// <summary>
        /// Builds a minimal ZSNES state: the version header, layer 3 settings, a palette and a VRAM
        /// copy that takes the last 0x10000 bytes, so VRAM address a sits at byte 134163 + a.
        /// </summary>
        internal static void WriteZst(string path, int tilemapWord0)
        {
            byte[] state = new byte[134163 + 0x10000];
            Encoding.ASCII.GetBytes("ZSNES Save State File V143").CopyTo(state, 0);
            state[111] = 0x00; state[112] = 0x40;     //tilemap at VRAM $4000
            state[141] = 3;                            //64x64
            state[147] = 0x00; state[148] = 0x80;     //graphics at VRAM $8000
            // The 0x200 palette bytes at 1560 follow i * 3 + 1, the same formula the import test
            // uses to build its expected Palette.
            for (int i = 0; i < 0x200; i++)
                state[1560 + i] = (byte)(i * 3 + 1);
            state[134163 + 0x4000] = (byte)tilemapWord0;
            state[134163 + 0x4001] = (byte)(tilemapWord0 >> 8);
            // The 64x64 map is stored as 32x32 quadrants, and word 1024 starts the top-right one;
            // 1024 + 33 is its row 1, column 1, which is cell (33, 1).
            state[134163 + 0x4000 + (1024 + 33) * 2 + 1] = 0xC1;   //top right quadrant, (33, 1): flipped, tile $100
            // Tile 5's 16 bytes of 2bpp graphics go at $8000 + 5 * 16.
            for (int i = 0; i < 16; i++)
                state[134163 + 0x8000 + 5 * 16 + i] = (byte)(0xA0 + i);
            File.WriteAllBytes(path, state);
        }

        [Fact]
        public void ImportFromZstLoadsItsTilemapGraphicsAndPalette()
        {
            string rom = Stand.NewRom();
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            string zst = Path.Combine(Stand.Dir(rom), "state.zst");
            // In 0x0405 the low byte gives tile 5 and the high byte 0x04 >> 2 gives palette 1, so
            // cell (0, 0) reads "005 -- p1".
            WriteZst(zst, 0x0405);
            using (new Answers(Answers.OpenFile(zst)))
                Stand.Menu(form, "newToolStripMenuItem");
            Assert.Equal("005 -- p1", Describe(form, 0, 0));
            Assert.Equal("100 xy p0", Describe(form, 33, 1));
            // The indexed graphics keep tile 5 at the same 16-byte offset that it had in the VRAM
            // copy.
            Assert.Equal(Enumerable.Range(0xA0, 16).Select(i => (byte)i), Stand.Get<byte[]>(form, "allIndexedGraphics").Skip(5 * 16).Take(16));
            Assert.Equal(new Palette(Enumerable.Range(0, 0x200).Select(i => (byte)(i * 3 + 1)).ToArray()).GetColorBy2Bpp(2, 1),
                Stand.Get<Palette>(form, "palette").GetColorBy2Bpp(2, 1));

            string text = Path.Combine(Stand.Dir(rom), "notes.txt");
            // The 200000 characters exceed the 199699 bytes WriteZst writes, so this case is not a
            // file too short to hold a state.
            File.WriteAllText(text, new string('x', 200000));
            using (Answers answers = new Answers(Answers.OpenFile(text), Answers.Press("OK")))
            {
                Stand.Menu(form, "newToolStripMenuItem");
                Assert.Contains("is not a valid ZSNES save state", answers.Messages.Single());
            }
            form.Dispose();
        }

        [Fact]
        public void ImportManualLoadsTheFilesAndBlankDataForEmptyBoxes()
        {
            string rom = Stand.NewRom();
            string dir = Stand.Dir(rom);
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            // Boxes 1 and 3 name graphics files filled with 0x11 and 0x33; box 2 and the top
            // tilemap box are left empty.
            File.WriteAllBytes(Path.Combine(dir, "gfx1.bin"), Enumerable.Repeat((byte)0x11, 0x800).ToArray());
            File.WriteAllBytes(Path.Combine(dir, "gfx3.bin"), Enumerable.Repeat((byte)0x33, 0x800).ToArray());
            byte[] bottom = new byte[0x1000];
            bottom[0] = 0x07;
            bottom[1] = 0x08;                         //tile $007, palette 2, at (0, 32)
            File.WriteAllBytes(Path.Combine(dir, "bottom.bin"), bottom);
            using (new Answers(Answers.Dialog<ImportManualForm>(d =>
            {
                d.textBox1.Text = Path.Combine(dir, "gfx1.bin");
                d.textBox3.Text = Path.Combine(dir, "gfx3.bin");
                d.textBox6.Text = Path.Combine(dir, "bottom.bin");
            }, "OK")))
                Stand.Menu(form, "toolStripMenuItem3");

            byte[] graphics = Stand.Get<byte[]>(form, "allIndexedGraphics");
            Assert.All(graphics.Take(0x800), b => Assert.Equal(0x11, b));
            // The empty second box loads as zeros between the two files.
            Assert.All(graphics.Skip(0x800).Take(0x800), b => Assert.Equal(0, b));
            Assert.All(graphics.Skip(0x1000).Take(0x800), b => Assert.Equal(0x33, b));
            Assert.Equal("007 -- p2", Describe(form, 0, 32));
            // With the top box empty, the upper half is blank data: tile 000, not the default 0FC.
            Assert.Equal("000 -- p0", Describe(form, 0, 0));
            form.Dispose();
        }

        [Fact]
        public void ReplaceChangesExactlyTheMatchingTiles()
        {
            string rom = Stand.NewRom();
            string dir = Stand.Dir(rom);
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            //A Replace on the background as it starts (every tile X-flipped) is an unsaved change.
            using (new Answers(Answers.Dialog<ReplaceForm>(r => Stand.Find<RadioButton>(r, "toXFlipOppositeBox").Checked = true, "Replace")))
                Stand.Menu(form, "replaceToolStripMenuItem");
            // The last cell now shows the flip, and the title gains its unsaved-changes star.
            Assert.Equal("0FC x- p0", Describe(form, 63, 63));
            Assert.Equal("Layer 3 Background Tilemap Editor*", form.Text);

            //Row 0: tile 1, tile 2 X-flipped, tile 3 palette 2, tile 1 X-flipped palette 2.
            File.WriteAllBytes(Path.Combine(dir, "top.bin"), new byte[] { 0x01, 0x00, 0x02, 0x40, 0x03, 0x08, 0x01, 0x48 }.Concat(new byte[0x1000 - 8]).ToArray());
            // Only box 5 is filled, so this loads the row 0 written above as the top tilemap.
            using (new Answers(Answers.Dialog<ImportManualForm>(d => d.textBox5.Text = Path.Combine(dir, "top.bin"), "OK")))
                Stand.Menu(form, "toolStripMenuItem3");

            using (new Answers(Answers.Dialog<ReplaceForm>(r =>
            {
                Stand.Drag(r.fromTilemapSelector, 8, 0, 16, 0);           //find tiles 1-2...
                Stand.Find<RadioButton>(r, "fromXFlipTrueBox").Checked = true;   //...that are X-flipped
                Stand.Drag(r.toTilemapSelector, 0, 8, 8, 8);              //make them tiles $10-$11
                Stand.Find<RadioButton>(r, "toXFlipOppositeBox").Checked = true;
                Stand.Find<RadioButton>(r, "toPaletteChangeBox").Checked = true;
                Stand.Find<ComboBox>(r, "toPaletteNumberBox").SelectedIndex = 5;
            }, "Replace")))
                Stand.Menu(form, "replaceToolStripMenuItem");

            // Traced cell by cell: at x = 0, tile 1 is unflipped and so unmatched. At x = 1, tile
            // 2 is flipped and becomes $11 with its flip cleared and palette 5. At x = 2, tile 3
            // is unmatched. At x = 3, tile 1, flipped in palette 2, becomes $10 -- p5. At x = 4
            // the cell is blank. Tiles map by their position in the two selections.
            Assert.Equal(new[] { "001 -- p0", "011 -- p5", "003 -- p2", "010 -- p5", "000 -- p0" }, Enumerable.Range(0, 5).Select(x => Describe(form, x, 0)));
            form.Dispose();
        }

        [Fact]
        public void EditMenuCutsPastesDeletesToTheDefaultTileAndUndoes()
        {
            string rom = Stand.NewRom();
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            Editor selector = Stand.Get<Editor>(form, "tileSelector");
            Editor editor = Stand.Get<Editor>(form, "backgroundEditor");
            Stand.Drag(selector, 8, 0, 8, 0);                  //tile 001
            Stand.Click(editor, 0, 0);
            Stand.Menu(form, "deselectToolStripMenuItem");
            Stand.Drag(selector, 16, 0, 16, 0);                //tile 002 becomes the default tile
            // button1 makes the selected tile 002 the default tile that cut and delete leave
            // behind.
            Stand.Get<Button>(form, "button1").PerformClick();

            // A drag of zero size selects cell (0, 0); cutting it leaves the default tile there.
            Stand.Drag(editor, 0, 0, 0, 0);
            Stand.Menu(form, "cutToolStripMenuItem");
            Assert.Equal("002 -- p0", Describe(form, 0, 0));
            // Pixel (16, 8) is cell (2, 1), where the cut tile 001 is pasted.
            Stand.Drag(editor, 16, 8, 16, 8);
            Stand.Menu(form, "pasteToolStripMenuItem");
            Assert.Equal("001 -- p0", Describe(form, 2, 1));
            Stand.Menu(form, "deleteToolStripMenuItem1");
            Assert.Equal("002 -- p0", Describe(form, 2, 1));
            // Undo restores the deleted cell, and the title keeps the unsaved-changes star.
            Stand.Menu(form, "undoToolStripMenuItem");
            Assert.Equal("001 -- p0", Describe(form, 2, 1));
            Assert.Equal("Layer 3 Background Tilemap Editor*", form.Text);
            form.Dispose();
        }

        [Fact]
        public void HelpMenuShowsTheGuideAndTheBuildTime()
        {
            Form1 form = Stand.Start(Stand.NewRom(), 0x105, Answers.Press("Yes"));
            Stand.Menu(form, "quickStartGuideToolStripMenuItem");
            // The guide opens as a separate form, found among the application's open forms.
            Form guide = Application.OpenForms.OfType<QuickStartGuideForm>().Single();
            Assert.Contains("Manage Graphics Files", Stand.Find<TextBox>(guide, "guideTextBox").Text);
            guide.Dispose();

            //The program's link time is when it was built, not a hash.
            DateTime built = File.GetLastWriteTime(typeof(Form1).Assembly.Location);
            using (Answers answers = new Answers(Answers.Press("OK")))
            {
                Stand.Menu(form, "aboutToolStripMenuItem");
                // The long date in the message must match the assembly file's write date or the
                // day before or after, so a build near midnight still passes.
                Assert.Contains(new[] { -1, 0, 1 }, day => answers.Messages.Single().Contains("Build time / version: " + built.AddDays(day).ToLongDateString()));
            }
            form.Dispose();
        }

        [Fact]
        public void LunarMagicsLevelSwitchSavesTheOldLevelAndLoadsTheNewOne()
        {
            string rom = Stand.NewRom();
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            Stand.Drag(Stand.Get<Editor>(form, "tileSelector"), 8, 0, 8, 0);
            Stand.Click(Stand.Get<Editor>(form, "backgroundEditor"), 0, 0);

            // Custom window message 0xBECA; its lParam carries 0x6942 in the high 16 bits, the new
            // level 0x106 shifted left by 6, and 1 in the low bit.
            Message message = Message.Create(form.Handle, 0xBECA, IntPtr.Zero, new IntPtr((0x6942 << 16) | (0x106 << 6) | 1));
            using (Answers answers = new Answers(Answers.Press("Yes"), Answers.Press("Yes"), Answers.Press("OK")))
            {
                // WndProc is protected, so it is called by name; Yes saves to the old level, and
                // the other answers take the boxes that follow.
                Stand.Call(form, "WndProc", message);
                Assert.Contains("Save this background to the old level (0x105)?", answers.Messages[0]);
            }
            // The form stays open on level 0x106 with an empty background and that level's
            // palette, and the patch shows that 0x105 was saved as image 1.
            Assert.False(form.IsDisposed);
            Assert.Equal(0x106, Stand.Get<int>(form, "level"));
            Assert.Equal("0FC -- p0", Describe(form, 0, 0));
            Assert.Equal(new Rom(rom).GetLevel(0x106).GetPalette().ToArray(), Stand.Get<Palette>(form, "palette").ToArray());
            Assert.Equal(1, new Patch(Path.Combine(Stand.Dir(rom), "layer3data.asm")).GetTable("Layer3Images").GetIntegerAt(0x105));
            form.Dispose();
        }
    }
}
