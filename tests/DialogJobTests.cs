/*
 * Drives the editor's main form from its menus through the Options, Manage Palette, Manage
 * Graphics Files and Quick Swap dialogs, with each dialog's clicks and button presses scripted in
 * advance. It then checks what each job left in the form, in the patch files beside the ROM and in
 * the ROM itself. Each test begins from a new ROM and level 105. The graphics tests share a setup
 * that imports four 0x800-byte files and a tilemap, so that the four slots and the tiles that use
 * them can be told apart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Layer3BackgroundEditor;
using worldlib;
using Xunit;
using Editor = TilemapEditor.TilemapEditor;

namespace Tests
{
    public class DialogJobTests
    {
        [Fact]
        public void OptionsSetTheViewTheSpriteStatusBarAndTheBehavior()
        {
            string rom = Stand.NewRom();
            string dir = Stand.Dir(rom);
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            Color top = Color.FromArgb(10, 20, 30);
            Color bottom = Color.FromArgb(200, 100, 50);
            using (new Answers(Answers.Dialog<OptionsForm>(options =>
            {
                // The defaults as the dialog opens: repeat on, the sprite status bar group enabled
                // while ssb.asm exists but not in use for this level, and behavior 00 selected.
                Assert.True(Stand.Find<CheckBox>(options, "repeatCheckBox").Checked);
                Assert.True(Stand.Find<GroupBox>(options, "spriteStatusBarGroupBox").Enabled);
                Assert.False(Stand.Find<CheckBox>(options, "useSpriteStatusBarCheckBox").Checked);
                Assert.Equal("Tile: 0x080", Stand.Find<Label>(options, "tileLabel").Text);
                // 128 by 512 pixels is 16 by 64 tiles of 8 pixels.
                Assert.Equal(new Size(128, 512), Stand.Find<PictureBox>(options, "spriteGraphicsPictureBox").Image.Size);
                ListBox behaviors = Stand.Find<ListBox>(options, "behaviorListBox");
                Assert.Equal(new[] { "00: No behavior", "01: Scroll horizontally", "02: Scroll vertically", "03: Layer 3 tide", "04: Layer 3 smash" },
                    behaviors.Items.Cast<string>());
                Assert.Equal(0, behaviors.SelectedIndex);

                Stand.Find<Button>(options, "topColorButton").BackColor = top;
                Stand.Find<Button>(options, "bottomColorButton").BackColor = bottom;
                Stand.Find<CheckBox>(options, "repeatCheckBox").Checked = false;
                Stand.Find<CheckBox>(options, "useSpriteStatusBarCheckBox").Checked = true;
                // The click lands 2 and 5 pixels into column 3, row 0x1A of the 8-pixel grid. With
                // 16 tiles to a row, that is tile 0x1A3.
                Stand.Call(Stand.Find<PictureBox>(options, "spriteGraphicsPictureBox"), "OnMouseClick",
                    new MouseEventArgs(MouseButtons.Left, 1, 3 * 8 + 2, 0x1A * 8 + 5, 0));
                Stand.Find<ComboBox>(options, "spritePaletteComboBox").SelectedIndex = 5;
                behaviors.SelectedIndex = 3;
            }, "OK")))
                Stand.Menu(form, "optionsToolStripMenuItem");

            Editor editor = Stand.Get<Editor>(form, "backgroundEditor");
            Assert.Equal(top, editor.BackgroundColorTop);
            Assert.Equal(bottom, editor.BackgroundColorBottom);
            Assert.False(editor.RepeatTilemap);
            Patch ssb = new Patch(Path.Combine(dir, "ssb.asm"));
            // LevelEnabled 1 follows the checked box, and 0xA3 is the low byte of tile 0x1A3;
            // LevelIRQ stays 0.
            Assert.Equal(new[] { 0x01, 0xA3, 0x00 }, new[] { "LevelEnabled", "LevelGFXLoc", "LevelIRQ" }.Select(table => ssb.GetTable(table).GetIntegerAt(0x105)));
            // The property entry is compared as text, so it must be written in binary with all
            // eight digits.
            Assert.Equal("%00001011", ssb.GetTable("LevelSBProp").At(0x105).Text);
            // Index 3 is "03: Layer 3 tide".
            Assert.Equal(3, new Patch(Path.Combine(dir, "layer3data.asm")).GetTable("Layer3Behaviors").GetIntegerAt(0x105));

            //Cancel changes nothing.
            string before = File.ReadAllText(Path.Combine(dir, "ssb.asm")) + File.ReadAllText(Path.Combine(dir, "layer3data.asm"));
            using (new Answers(Answers.Dialog<OptionsForm>(options => Stand.Find<CheckBox>(options, "useSpriteStatusBarCheckBox").Checked = false, "Cancel")))
                Stand.Menu(form, "optionsToolStripMenuItem");
            // Comparing both files' text together catches a write to either of them.
            Assert.Equal(before, File.ReadAllText(Path.Combine(dir, "ssb.asm")) + File.ReadAllText(Path.Combine(dir, "layer3data.asm")));
            Assert.Equal(top, editor.BackgroundColorTop);
            form.Dispose();

            //Without the sprite status bar patch its settings are disabled.
            File.Delete(Path.Combine(dir, "ssb.asm"));
            form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            using (new Answers(Answers.Dialog<OptionsForm>(options =>
                Assert.False(Stand.Find<GroupBox>(options, "spriteStatusBarGroupBox").Enabled), "Cancel")))
                Stand.Menu(form, "optionsToolStripMenuItem");

            //Without layer3data.asm there is no behavior to choose: Options says so and opens nothing.
            File.Delete(Path.Combine(dir, "layer3data.asm"));
            using (Answers answers = new Answers(Answers.Press("OK")))
            {
                Stand.Menu(form, "optionsToolStripMenuItem");
                // Single requires exactly one message.
                Assert.StartsWith("Could not open layer3data.asm for reading", answers.Messages.Single());
            }
            form.Dispose();
        }

        [Fact]
        public void ManagePaletteCopiesTheBackgroundsRowsIntoTheLevel()
        {
            string rom = Stand.NewRom();
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            string zst = Path.Combine(Stand.Dir(rom), "state.zst");
            EditorJobTests.WriteZst(zst, 0x0405);
            // The state file is chosen in the file dialog that New opens, and the form's palette
            // is taken from that import.
            using (new Answers(Answers.OpenFile(zst)))
                Stand.Menu(form, "newToolStripMenuItem");
            Palette imported = Stand.Get<Palette>(form, "palette");
            byte[] romBefore = File.ReadAllBytes(rom);
            using (new Answers(Answers.Press("Cancel")))
                Stand.Menu(form, "managePaletteToolStripMenuItem");
            // Cancel in the palette job leaves the ROM file byte for byte as it was.
            Assert.Equal(romBefore, File.ReadAllBytes(rom));

            // The level's colors before the copy, for the rows that must keep them.
            Palette level = new Rom(rom).GetLevel(0x105).GetPalette();
            using (new Answers(Answers.Dialog<PaletteEditor>(editor => Answers.Press("← Copy Used Rows")(editor), "OK")))
                Stand.Menu(form, "managePaletteToolStripMenuItem");

            //Rows 0 and 1 are used (tile palette 0 and the tile at (0,0) with palette 1).
            Palette saved = new Rom(rom).GetLevel(0x105).GetPalette();
            // Four colors to a row, so rows 0 and 1 are colors 0-7; every other color of the level
            // keeps its old value.
            for (int i = 0; i < 256; i++)
                Assert.Equal((i < 8 ? imported : level).GetColor(i), saved.GetColor(i));
            Layer3BackgroundEditor.Tile tile = (Layer3BackgroundEditor.Tile)Stand.Get<Editor>(form, "backgroundEditor").GetTileAt(0, 0);
            // Same checks that the tile still refers to the form's palette object itself, not to a
            // copy.
            Assert.Same(Stand.Get<Palette>(form, "palette"), tile.Palette);
            form.Dispose();
        }

        //Level 105 with four new graphics files and a tilemap of tiles 005, 105 and 085 from Import Manual.
        static Form1 StartWithImportedGraphics(string rom)
        {
            string dir = Stand.Dir(rom);
            Form1 form = Stand.Start(rom, 0x105, Answers.Press("Yes"));
            for (int i = 1; i <= 4; i++)
                File.WriteAllBytes(Path.Combine(dir, "gfx" + i + ".bin"), Enumerable.Range(0, 0x800).Select(b => (byte)(b * i + i)).ToArray());
            // Tilemap entries are two bytes: the tile number, then attributes whose lowest bit is
            // tile bit 8. So 05 00, 05 01 and 85 00 give tiles 005, 105 and 085 at x 0-2 of row 0,
            // padded with zeros to 0x1000 bytes. Each file holds 128 2bpp tiles, so these tiles
            // come from slots 1, 3 and 2.
            File.WriteAllBytes(Path.Combine(dir, "top.bin"), new byte[] { 0x05, 0x00, 0x05, 0x01, 0x85, 0x00 }.Concat(new byte[0x1000 - 6]).ToArray());
            using (new Answers(Answers.Dialog<ImportManualForm>(d =>
            {
                d.textBox1.Text = Path.Combine(dir, "gfx1.bin");
                d.textBox2.Text = Path.Combine(dir, "gfx2.bin");
                d.textBox3.Text = Path.Combine(dir, "gfx3.bin");
                d.textBox4.Text = Path.Combine(dir, "gfx4.bin");
                d.textBox5.Text = Path.Combine(dir, "top.bin");
            }, "OK")))
                Stand.Menu(form, "toolStripMenuItem3");
            return form;
        }

        //Manage Graphics: each slot in turn gets the button pressed that is given for it.
        static void ManageGraphics(Form1 form, params string[] choices)
        {
            using (new Answers(Answers.Dialog<GraphicsSelector>(g =>
            {
                //Only files that fit a slot's 0x800 bytes are offered: not SMW's 3bpp GFX00.
                string[] files = Stand.Find<ListBox>(g, "fileListBox").Items.Cast<string>().ToArray();
                Assert.Contains("028: GFX28", files);
                Assert.DoesNotContain("000: GFX00", files);
                for (int slot = 0; slot < 4; slot++)
                {
                    // Each slot button is clicked and then its chosen button pressed, for slots 1
                    // to 4 in order.
                    Stand.Find<Button>(g, "slotButton" + (slot + 1)).PerformClick();
                    Answers.Press(choices[slot])(g);
                }
            }, "OK")))
                Stand.Menu(form, "manageGraphicsFilesToolStripMenuItem");
        }

        static int[] LevelFiles(string rom)
        {
            // Layer3ExGFX to Layer3ExGFX4 hold the files of slots 1-4, read here for level 105.
            Patch data = new Patch(Path.Combine(Stand.Dir(rom), "layer3data.asm"));
            return new[] { "Layer3ExGFX", "Layer3ExGFX2", "Layer3ExGFX3", "Layer3ExGFX4" }.Select(table => data.GetTable(table).GetIntegerAt(0x105)).ToArray();
        }

        static void SaveAnswering(Form1 form, params Action<Form>[] answers)
        {
            using (new Answers(answers))
                Stand.Menu(form, "saveToolStripMenuItem");
        }

        [Fact]
        public void ManageGraphicsFilesPutsImportedGraphicsIntoExGfxFiles()
        {
            string rom = Stand.NewRom();
            string dir = Stand.Dir(rom);
            Form1 form = StartWithImportedGraphics(rom);
            // Saving while the imported graphics are in no graphics file shows this message and
            // leaves the level's files at 28-2B.
            using (Answers answers = new Answers(Answers.Press("Yes"), Answers.Press("OK")))
            {
                Stand.Menu(form, "saveToolStripMenuItem");
                Assert.StartsWith("There are currently imported graphics", answers.Messages.Last());
            }
            Assert.Equal(new[] { 0x28, 0x29, 0x2A, 0x2B }, LevelFiles(rom));

            // Slots 1 and 3 take the first free ExGFX numbers, 80 and then 81. Slots 2 and 4 go
            // back to the ROM's files and write nothing into ExGraphics.
            ManageGraphics(form, "Choose a slot for me", "Use normal SMW GFX", "Choose a slot for me", "Use normal SMW GFX");
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "gfx1.bin")), File.ReadAllBytes(Path.Combine(dir, "ExGraphics", "ExGFX80.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "gfx3.bin")), File.ReadAllBytes(Path.Combine(dir, "ExGraphics", "ExGFX81.bin")));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "ExGraphics")).Length);
            // Slot 2, the second block of 0x800 bytes, now shows the ROM's GFX29.
            Assert.Equal(new Rom(rom).GetGraphicsFile(0x29), Stand.Get<byte[]>(form, "allIndexedGraphics").Skip(0x800).Take(0x800));

            SaveAnswering(form, Answers.Press("Yes"), Answers.Press("OK"));
            // After saving, the level lists the new files in slots 1 and 3 and the ROM's 29 and 2B
            // in slots 2 and 4.
            Assert.Equal(new[] { 0x80, 0x29, 0x81, 0x2B }, LevelFiles(rom));
        }

        [Fact]
        public void QuickSwapExchangesTwoSlotsAndTheTilesThatUseThem()
        {
            string rom = Stand.NewRom();
            Form1 form = StartWithImportedGraphics(rom);
            // All four slots get new ExGFX numbers, 80 to 83 in slot order.
            ManageGraphics(form, Enumerable.Repeat("Choose a slot for me", 4).ToArray());
            byte[] graphics = Stand.Get<byte[]>(form, "allIndexedGraphics").ToArray();

            // Cancel leaves tile 005 where it was.
            using (new Answers(Answers.Dialog<GraphicsSelector>(g => { }, "Cancel")))
                Stand.Menu(form, "swapGraphicsFilesToolStripMenuItem");
            Assert.Equal("005 -- p0", EditorJobTests.Describe(form, 0, 0));

            // Clicking slots 1 and 3 picks the two slots to exchange.
            using (new Answers(Answers.Dialog<GraphicsSelector>(g =>
            {
                Stand.Find<Button>(g, "slotButton1").PerformClick();
                Stand.Find<Button>(g, "slotButton3").PerformClick();
            }, "OK")))
                Stand.Menu(form, "swapGraphicsFilesToolStripMenuItem");

            // Tiles follow their graphics: 005 in slot 1 becomes 105 in slot 3 and 105 becomes
            // 005, while 085 in slot 2 stays.
            Assert.Equal(new[] { "105 -- p0", "005 -- p0", "085 -- p0" }, Enumerable.Range(0, 3).Select(x => EditorJobTests.Describe(form, x, 0)));
            byte[] swapped = Stand.Get<byte[]>(form, "allIndexedGraphics");
            // The first and third 0x800-byte blocks trade places, and the second is left as it
            // was.
            Assert.Equal(graphics.Skip(0x1000).Take(0x800), swapped.Take(0x800));
            Assert.Equal(graphics.Take(0x800), swapped.Skip(0x1000).Take(0x800));
            Assert.Equal(graphics.Skip(0x800).Take(0x800), swapped.Skip(0x800).Take(0x800));

            SaveAnswering(form, Answers.Press("Yes"), Answers.Press("OK"));
            // The saved numbers trade places too, with 80 and 82 exchanged between slots 1 and 3.
            Assert.Equal(new[] { 0x82, 0x81, 0x80, 0x83 }, LevelFiles(rom));
        }
    }
}
