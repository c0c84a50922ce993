/*
 * Hosts the main window for editing one level's 64×64 layer 3 background tilemap. It reads the
 * level's graphics and tilemap files through tables in layer3data.asm, lets the user edit them in
 * two tilemap controls, and writes them back as graphics files, patch tables and an assembled
 * patch. The constructor validates the ROM and the patch folder. Then loadBackgroundFromROM or one
 * of the import paths fills allIndexedGraphics (eight 0x800-byte graphics slots) and builds both
 * the background map and the 32×32 tile selector from it. Many edits set backgroundTileUpdateType,
 * ask a control to report its tiles, and let the TilePropertyUpdate handlers change each tile
 * before the mode goes back to Unknown. Saving packs the map into two 0x1000-byte halves, matches
 * or allocates graphics file numbers, frees unused images and reuses identical ones, then
 * assembles the patches into the ROM data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MathAndConversionExtensions;
using TilemapEditor;
using VisualGraphicsSelector;
using worldlib;
using System.IO;

namespace Layer3BackgroundEditor
{
    public partial class Form1 : Form
    {
        //The main class of the program:
        string romPath;
        /// <summary>
        /// Folder containing the ROM; the Settings folder, the ExGraphics folder and relative patch
        /// paths are resolved against it.
        /// </summary>
        string romDirectory;
        /// <summary>
        /// Level number being edited. It is the row index used in every per-level patch table read
        /// or written here, and WndProc replaces it when the level changes.
        /// </summary>
        int level;
        /// <summary>
        /// Unsaved-work flag that FormClosing and WndProc read to decide whether to prompt. It is
        /// normally changed through SetChangesMade and ClearChangesMade so the title bar stays in
        /// step.
        /// </summary>
        bool changesMade;
        /// <summary>
        /// When true, UpdateGfxSlots snaps any slot holding file number 0x28–0x2B to that slot's
        /// own fixed number; the options dialog can turn it off.
        /// </summary>
        bool autoNormalize = true;
        /// <summary>
        /// Patch folder as stored in the settings file or picked by the user. It may be absolute or
        /// relative to romDirectory, and it is only read through getLayer3PatchPath.
        /// </summary>
        private string layer3PatchPath = "";

        /// <summary>
        /// Marks the work dirty and adds an asterisk to the window title so the state is visible.
        /// </summary>
        void SetChangesMade()
        {
            changesMade = true;
            this.Text = "Layer 3 Background Tilemap Editor*";
        }

        /// <summary>
        /// Clears the dirty flag and restores the plain title; only a fully successful save calls
        /// it.
        /// </summary>
        void ClearChangesMade()
        {
            changesMade = false;
            this.Text = "Layer 3 Background Tilemap Editor";
        }

        /// <summary>
        /// Palette row (0–7) highlighted in the palette viewer, kept equal to
        /// paletteComboBox.SelectedIndex by the combo's change handler.
        /// </summary>
        int currentlySelectedPalette;
        /// <summary>
        /// Sprite status bar state for this level, filled by parseSpriteStatusBarPatch and written
        /// back by saveSpriteStatusBarPatch. TileValue holds a 9-bit tile (0x000–0x1FF) and
        /// PaletteIndex holds 0–7; both become -1 when a needed patch file is missing.
        /// </summary>
        bool spriteStatusBarEnabled;
        int spriteStatusBarTileValue;
        int spriteStatusBarPaletteIndex;
        /// <summary>
        /// True only after all four table entries for this level parsed as integers;
        /// saveSpriteStatusBarPatch does nothing while it is false.
        /// </summary>
        bool spriteStatusBarAvailable;
        /// <summary>
        /// Becomes true once the palette editor has stored a palette in the ROM. While it is false,
        /// Save first warns that the background's palette will be lost. A save-state import resets
        /// it.
        /// </summary>
        bool savedImportedPalette;
        /// <summary>
        /// Set when the sprite status bar patch must not be assembled, because of an SA-1 mismatch
        /// or unchanged freespace. Its settings are still written to ssb.asm.
        /// </summary>
        bool noPatchSpriteStatusBar;
        /// <summary>
        /// Set by loadBackgroundFromROM when a level cannot be loaded; every caller checks it right
        /// after loading and closes the form.
        /// </summary>
        bool emergencyClose;

        //the four GFX currently used by the program:
        int gfxSlot0, gfxSlot1, gfxSlot2, gfxSlot3;
        //the rom's color palette:
        Palette palette;
        //all the indexed graphics that the tile selector uses:
        byte[] allIndexedGraphics;
        /// <summary>
        /// Palette index that the ChangePaletteIndex mode writes into each selected background
        /// tile; it is set just before the request that triggers the update.
        /// </summary>
        int newIndexForPaletteChange;
        /// <summary>
        /// Tells both TilePropertyUpdate handlers what to do with each tile they receive. Callers
        /// set it, trigger an update on a control, then put it back to Unknown, so the handlers
        /// must run during that call.
        /// </summary>
        BackgroundTileUpdateType backgroundTileUpdateType;
        /// <summary>
        /// Application-wide keyboard filter registered by the constructor; it records key states
        /// and lets every message through.
        /// </summary>
        KeyMessageFilter m_filter = new KeyMessageFilter();

        /// <summary>
        /// Resolves the patch folder: an absolute setting is used as is, and a relative one is
        /// joined to romDirectory. Forward slashes then become the platform separator, and a
        /// trailing separator is added. Example on Windows: romDirectory D with setting
        /// "patches/l3" gives D\patches\l3\.
        /// </summary>
        string getLayer3PatchPath()
        {
            string layer3PatchDirectory;
            if (Path.IsPathRooted(layer3PatchPath))
                layer3PatchDirectory = layer3PatchPath.Replace('/', Path.DirectorySeparatorChar);
            else
                layer3PatchDirectory = Path.Combine(romDirectory, layer3PatchPath).Replace('/', Path.DirectorySeparatorChar);
            if (!layer3PatchDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                layer3PatchDirectory += Path.DirectorySeparatorChar;
            return layer3PatchDirectory;
        }

        /// <summary>
        /// The patch counts as present only when all three of its assembly files exist in the
        /// resolved folder; ssb.asm is optional and is checked on its own elsewhere.
        /// </summary>
        bool canFindLayer3Patch()
        {
            string layer3HackPath = Path.Combine(getLayer3PatchPath(), "layer3hack.asm");
            string layer3CodePath = Path.Combine(getLayer3PatchPath(), "layer3code.asm");
            string layer3DataPath = Path.Combine(getLayer3PatchPath(), "layer3data.asm");
            return File.Exists(layer3HackPath) && File.Exists(layer3CodePath) && File.Exists(layer3DataPath);
        }

        /// <summary>
        /// Validates the ROM and the patch before loading anything. Each failed check shows a
        /// message and subscribes CloseOnStart to Shown, so the form closes once it is displayed
        /// rather than during construction. The checks run in this order: the ROM opens, the patch
        /// folder is found or picked, the SA-1 flag agrees with the patch, the compression type is
        /// accepted, and the hack is installed or install is accepted. After that the palette,
        /// background, status bar settings and default tiles are loaded.
        /// </summary>
        public Form1(string _romPath, string romDirectoryPath, int currentLevel)
        {
            InitializeComponent();
            // Selecting palette 0 runs paletteComboBox_SelectedIndexChanged, so
            // currentlySelectedPalette starts at 0 before any tile is built.
            paletteComboBox.SelectedIndex = 0;
            this.romPath = _romPath;
            this.level = currentLevel;
            this.romDirectory = romDirectoryPath;

            // This Rom instance serves only the checks and the load inside the constructor; later
            // handlers open their own from romPath.
            Rom rom = new Rom();
            try
            {
                rom.Open(this.romPath);
            }
            catch (Exception)
            {
                MessageBox.Show("Could not open your ROM. Please make sure that:\n" +
                    "1. Your ROM is a valid US SMW ROM\n" +
                    "2. Your ROM has had at least one level saved in Lunar Magic.");
                this.Shown += CloseOnStart;
                return;
            }

            // A patch-folder setting saved by an earlier run replaces the default before the patch
            // is searched for.
            if (File.Exists(Path.Combine(romDirectory,"Settings/Layer3BackgroundEditor.txt")))
                layer3PatchPath = File.ReadAllText(Path.Combine(romDirectory, "Settings/Layer3BackgroundEditor.txt"));

            if (!canFindLayer3Patch())
            {
                // Answering No ends the session with a message; Yes opens a folder picker that
                // starts in the ROM folder.
                if (MessageBox.Show("Could not find the Layer 3 Customizer patch in \"" + getLayer3PatchPath() + "\". Do you want to choose a different directory to look in?", 
                    "Layer 3 Background Editor", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    MessageBox.Show("Layer 3 backgrounds cannot be edited without zenraren's Layer 3 Customizer patch. Please download it from SMW Central.",
                        "Layer 3 Background Editor");
                    this.Shown += CloseOnStart;
                    return;
                }
                else
                {
                    //Ask the user to find the patch:
                   
                    folderBrowserDialog1.SelectedPath = romDirectory.Replace('/', Path.DirectorySeparatorChar);
                    if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        MessageBox.Show("Layer 3 backgrounds cannot be edited without zenraren's Layer 3 Customizer patch. Please download it from SMW Central.",
                            "Layer 3 Background Editor");
                        this.Shown += CloseOnStart;
                        return;
                    }
                    // The picked folder replaces the setting and is checked again; a folder
                    // missing any of the three files also ends the session.
                    layer3PatchPath = folderBrowserDialog1.SelectedPath;
                    if (!canFindLayer3Patch())
                    {
                        MessageBox.Show("Could not find the necessary files in that folder.", "Layer 3 Background Editor");
                        this.Shown += CloseOnStart;
                        return;
                    }
                }
            }

            
            // The working patch folder is written to the settings file each time startup gets this
            // far, so the next run finds it without asking.
            if (!Directory.Exists(Path.Combine(romDirectory, "Settings")))
                Directory.CreateDirectory(Path.Combine(romDirectory, "Settings"));
            File.WriteAllText(Path.Combine(romDirectory, "Settings/Layer3BackgroundEditor.txt"),layer3PatchPath);

            Patch patch = new Patch();
            // layer3hack.asm is opened here only so its source text can be checked for SA-1
            // support.
            patch.Open(Path.Combine(getLayer3PatchPath(), "layer3hack.asm"));

            // A case-insensitive search for "sa1rom" in the patch source is taken as the sign of
            // SA-1 support. When the ROM's UsesSa1 flag is set and the text is absent, editing
            // stops.
            if (rom.UsesSa1 && patch.RawString.ToLower().IndexOf("sa1rom") == -1)
            {
                MessageBox.Show("This ROM uses the SA-1, but this version of the Layer 3 Customizer patch does not appear to. " +
                    "This is a mismatch that could corrupt your ROM, so this program cannot continue! Please find a version of " +
                    "the patch that supports SA-1.");
                noPatchSpriteStatusBar = true;
                this.Shown += CloseOnStart;
                return;
            }

            // A ROM whose CompressionType is v0similar is rejected, and the message tells the user
            // which setting to change.
            if(rom.CompressionType == Rom.CompressionOption.v0similar)
            {
                MessageBox.Show("This patch requires a different compression scheme than the original game's default. To fix this, "+
                    "in Lunar Magic go to Options → Compression Options for this ROM, then select any option but the first.",
                    "Layer 3 Background Editor");
                this.Shown += CloseOnStart;
                return;
            }

            // When the byte at SFC address 0x8229 is 0xAC, the ROM is treated as lacking the hack.
            // Answering Yes simply continues, because Save assembles layer3hack.asm into the ROM
            // data.
            if (rom.ReadByteSfc(0x8229) == 0xAC)
            {
                DialogResult yesNo = MessageBox.Show("Your ROM does not appear to have the layer 3 background hack installed.  Install it?" +
                "\n\n\nImportant note: Installing this hack will erase the original SMW backgrounds--if you want to " +
                "use them you will have to rip them and insert them as custom backgrounds.  You will be able to reuse their " +
                "behaviors, though; you'll still be able to use, for example, the layer 3 smashers like normal after ripping " +
                "and inserting its background.",
                "Layer 3 Background Editor", MessageBoxButtons.YesNo);
                if (yesNo == DialogResult.No)
                {
                    this.Shown += CloseOnStart;
                    return;
                }
            }
            
            // The palette is loaded first because loadBackgroundFromROM builds every tile with the
            // current palette.
            this.palette = rom.GetLevel(this.level).GetPalette();
            this.loadBackgroundFromROM(rom, this.level);
            if (emergencyClose)
            {
                this.Shown += CloseOnStart;
                return;
            }

            // The key filter is registered only after loading has succeeded.
            Application.AddMessageFilter(m_filter);

            // The status bar settings are read and empty cells are filled after the map is loaded.
            // Undo is enabled on the background editor only once the map is complete.
            parseSpriteStatusBarPatch();

            ReplaceNullTiles();

            backgroundEditor.AllowUndo();
        }

        /// <summary>
        /// Handler that failed checks subscribe to Shown; it closes the form as soon as the form
        /// first appears.
        /// </summary>
        void CloseOnStart(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills every empty background cell with the editor's DefaultTile. If there is no
        /// DefaultTile yet, it is taken from selector cell (12, 15), the position
        /// indexToSelectorPoint gives for tile 0xFC, the same index
        /// generateEmptyTilemapGraphicsFile writes. Each cell gets its own Clone() result. Save and
        /// the other whole-map loops cast every cell to Tile, so they depend on this having run.
        /// </summary>
        void ReplaceNullTiles()
        {
            if (backgroundEditor.DefaultTile == null)
                backgroundEditor.DefaultTile = tileSelector.GetTileAt(12, 15);
            for(int y=0; y<backgroundEditor.TileCountY; y++)
                for(int x=0; x<backgroundEditor.TileCountX; x++)
                {
                    if (backgroundEditor.GetTileAt(x, y) == null)
                        backgroundEditor.SetTileAt(x, y, backgroundEditor.DefaultTile.Clone());
                }
        }

        /// <summary>
        /// Reads this level's row from the four tables in ssb.asm. Both flags are reset to false
        /// first, so any early return leaves the status bar unavailable and
        /// saveSpriteStatusBarPatch inert. The properties value packs bit 0 as the ninth tile bit
        /// and bits 1–3 as the palette. Example: properties 7 with LevelGFXLoc 0xA5 gives tile
        /// 0x1A5 and palette 3.
        /// </summary>
        void parseSpriteStatusBarPatch()
        {
            spriteStatusBarEnabled = false;
            spriteStatusBarAvailable = false;

            string ssbPath = Path.Combine(getLayer3PatchPath(), "ssb.asm");
            if (!File.Exists(ssbPath))
            {
                spriteStatusBarPaletteIndex = -1;
                spriteStatusBarTileValue = -1;
                return;
            }
            // Cleared here and set again by either check below, so the most recent parse decides
            // whether the status bar patch is assembled.
            noPatchSpriteStatusBar = false;
            Patch patch = new Patch();
            patch.Open(ssbPath);

            // The ROM is opened again here only to read its SA-1 flag.
            Rom rom = new Rom();
            try
            {
                rom.Open(this.romPath);
            }
            catch (Exception)
            {
                MessageBox.Show("Could not open your ROM. Please make sure that:\n" +
                    "1. Your ROM is a valid US SMW ROM\n" +
                    "2. Your ROM has had at least one level saved in Lunar Magic.");
                Close();
                return;
            }

            if (rom.UsesSa1 && patch.RawString.ToLower().IndexOf("sa1rom") == -1)
            {
                MessageBox.Show("This ROM uses the SA-1, but the sprite status bar does not.  It will not be patched.");
                noPatchSpriteStatusBar = true;
            }

            // A FREESPACE definition still equal to "$12D000" is treated as not yet configured, so
            // the settings can be saved but the patch is not assembled.
            string freespace = patch.GetDefinitionValue("FREESPACE");
            if (freespace == "$12D000")
            {
                MessageBox.Show("The sprite status bar patch has not had its freespace updated. Please see an ASM tutorial on " +
                    "how to find freespace and modify it accordingly. Your sprite status bar settings will be saved, but the patch "+
                    "will not be applied until the freespace is fixed.","Layer 3 Background Editor");
                noPatchSpriteStatusBar = true;
            }

            PatchTable enabledTable = new PatchTable(patch, "LevelEnabled");
            PatchTable gfxTable = new PatchTable(patch, "LevelGFXLoc");
            PatchTable propertiesTable = new PatchTable(patch, "LevelSBProp");
            PatchTable irqTable = new PatchTable(patch, "LevelIRQ");
            
            PatchTableEntry enabledEntry = enabledTable.At(level);
            PatchTableEntry gfxEntry = gfxTable.At(level);
            PatchTableEntry propertiesEntry = propertiesTable.At(level);
            PatchTableEntry irqEntry = irqTable.At(level);
            // All four entries must be integers; at the first one that is not, the method stops
            // with availability still false.
            if (!enabledEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelEnabled table.");
                return;
            }
            if (!gfxEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelGFXLoc table.");
                return;
            }
            if (!propertiesEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelSBProp table.");
                return;
            }
            if (!irqEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelIRQ table.");
                return;
            }
            spriteStatusBarEnabled = enabledEntry.IntegerValue != 0;
            spriteStatusBarTileValue = gfxEntry.IntegerValue.ToInt32();
            int properties = propertiesEntry.IntegerValue.ToInt32();
            if ((properties & 1) != 0)
                spriteStatusBarTileValue += 0x100;
            spriteStatusBarPaletteIndex = (properties & 0xF) >> 1;
            spriteStatusBarAvailable = true;
        }

        /// <summary>
        /// Writes the chosen behavior index into this level's Layer3Behaviors entry and saves
        /// layer3data.asm at once, separately from the main Save command.
        /// </summary>
        void saveBackgroundLogic(int logicIndex)
        {
            string layer3DataFile = Path.Combine(getLayer3PatchPath(), "layer3data.asm"); //for distribution
            if (!File.Exists(layer3DataFile))
            {
                spriteStatusBarPaletteIndex = -1;
                spriteStatusBarTileValue = -1;
                MessageBox.Show(@"Could not open layer3data.asm for editing.  Did it move at some point?");
                return;
            }

            Patch layer3DataPatch = new Patch();
            layer3DataPatch.Open(layer3DataFile);
            PatchTable tilemapLogicTable = new PatchTable(layer3DataPatch, "Layer3Behaviors");
            tilemapLogicTable.SetHexadecimalAt(level, logicIndex);
            layer3DataPatch.ReplaceTable(tilemapLogicTable);
            layer3DataPatch.Save();
        }

        /// <summary>
        /// Returns the level's current behavior index plus one description per L3BehaviorMainPtrs
        /// entry. Each description is the comment of the table row holding that pointer, with
        /// spaces and tabs trimmed. Both outputs stay null when the file is missing or the level's
        /// entry does not parse, and the options handler then gives up.
        /// </summary>
        void getBackgroundLogics(out int? logicIndex, out string[] logicDescriptions)
        {
            logicIndex = null;
            logicDescriptions = null;

            string layer3DataFile = Path.Combine(getLayer3PatchPath(), "layer3data.asm"); //for distribution
            if (!File.Exists(layer3DataFile))
            {
                spriteStatusBarPaletteIndex = -1;
                spriteStatusBarTileValue = -1;
                MessageBox.Show(@"Could not open layer3data.asm for reading.  Did it move at some point?");
                return;
            }

            Patch layer3DataPatch = new Patch();
            layer3DataPatch.Open(layer3DataFile);
            PatchTable initPtrTable = new PatchTable(layer3DataPatch, "L3BehaviorInitPtrs");
            PatchTable mainPtrTable = new PatchTable(layer3DataPatch, "L3BehaviorMainPtrs");
            PatchTable tilemapLogicTable = new PatchTable(layer3DataPatch, "Layer3Behaviors");

            PatchTableEntry logicEntry = tilemapLogicTable.At(level);
            if (!logicEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the Layer3Behaviors table.");
                return;
            }
            logicIndex = logicEntry.IntegerValue.ToInt32();

            int logicCount = mainPtrTable.Count;
            logicDescriptions = new string[logicCount];
            for(int i=0; i<logicCount; i++)
            {
                // A main pointer of 0xFFFFFF leaves that behavior without a description (null).
                if (mainPtrTable.At(i).IsInteger() && mainPtrTable.At(i).IntegerValue == 0xFFFFFF)
                    logicDescriptions[i] = null;
                else
                {
                    logicDescriptions[i] = mainPtrTable.GetRowContainingIndex(i).CommentString;
                    logicDescriptions[i] = logicDescriptions[i].Trim(new char[] { ' ', '\t' });
                }
            }
        }

        /// <summary>
        /// Inverse of parseSpriteStatusBarPatch. The ninth tile bit goes into bit 0 of the
        /// properties and the palette into bits 1–3, and LevelGFXLoc keeps only the low byte.
        /// Example: tile 0x1A5 with palette 3 gives properties 1 | 6 = 7 and LevelGFXLoc 0xA5. The
        /// tables are read and validated again first, so the file as it is now on disk is what gets
        /// rewritten.
        /// </summary>
        void saveSpriteStatusBarPatch()
        {
            if (!spriteStatusBarAvailable)
                return;

            //In order to give this program to others, this path must work relative to the SMC
            //that's being opened, but also the EXE in the public release:
            string ssbPath = Path.Combine(getLayer3PatchPath(), "ssb.asm"); //for distribution

            if (!File.Exists(ssbPath))
            {
                spriteStatusBarPaletteIndex = -1;
                spriteStatusBarTileValue = -1;
                MessageBox.Show(@"Could not open ssb.asm for reading.  Did it move at some point?");
                return;
            }
            Patch ssbPatch = new Patch();
            ssbPatch.Open(ssbPath);

            PatchTable enabledTable = new PatchTable(ssbPatch, "LevelEnabled");
            PatchTable gfxTable = new PatchTable(ssbPatch, "LevelGFXLoc");
            PatchTable propertiesTable = new PatchTable(ssbPatch, "LevelSBProp");
            PatchTable irqTable = new PatchTable(ssbPatch, "LevelIRQ");

            PatchTableEntry enabledEntry = enabledTable.At(level);
            PatchTableEntry gfxEntry = gfxTable.At(level);
            PatchTableEntry propertiesEntry = propertiesTable.At(level);
            PatchTableEntry irqEntry = irqTable.At(level);
            if (!enabledEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelEnabled table.");
                return;
            }
            if (!gfxEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelGFXLoc table.");
                return;
            }
            if (!propertiesEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelSBProp table.");
                return;
            }
            if (!irqEntry.IsInteger())
            {
                MessageBox.Show("Cannot parse the sprite status bar patch--there is an error in the LevelIRQ table.");
                return;
            }
            int properties = (spriteStatusBarTileValue >= 0x100).ToInt32() | (spriteStatusBarPaletteIndex << 1);
            enabledTable.SetHexadecimalAt(level, spriteStatusBarEnabled.ToInt32());
            //Only use the lower 8 bits:
            gfxTable.SetHexadecimalAt(level, spriteStatusBarTileValue & 0xFF);
            // The properties value is written in binary form, while the other three tables take
            // hexadecimal values.
            propertiesTable.SetBinaryAt(level, properties);
            irqTable.SetHexadecimalAt(level, spriteStatusBarEnabled ? 0 : 0x24);
            ssbPatch.ReplaceTable(enabledTable);
            ssbPatch.ReplaceTable(propertiesTable);
            ssbPatch.ReplaceTable(gfxTable);
            ssbPatch.ReplaceTable(irqTable);
            // The file is on disk now but only reaches the ROM when Save assembles ssb.asm, which
            // is why the form is marked dirty.
            ssbPatch.Save();

            this.SetChangesMade();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws a pixel region of one bitmap onto another through a Graphics object that is
        /// disposed right after the draw.
        /// </summary>
        static void CopyRegionIntoImage(Bitmap srcBitmap, Rectangle srcRegion, ref Bitmap destBitmap, Rectangle destRegion)
        {
            using (Graphics grD = Graphics.FromImage(destBitmap))
            {
                grD.DrawImage(srcBitmap, destRegion, srcRegion, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Opens the options dialog with a preview of the level's four sprite graphics slots, then
        /// applies what it returns. On OK it updates the colors, tiling and magnification of the
        /// editors, stores the status bar values, and writes the behavior index and ssb.asm at
        /// once.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rom rom = new Rom();
            try
            {
                rom.Open(this.romPath);
            }
            catch (Exception)
            {
                MessageBox.Show("Could not open your ROM. Please make sure that:\n" +
                    "1. Your ROM is a valid US SMW ROM\n" +
                    "2. Your ROM has had at least one level saved in Lunar Magic.");
                Close();
                return;
            }
            //Compile 4 graphics files into one image:
            Bitmap b = new Bitmap(128, 512);
            // Random.Next(8, 15) excludes its upper bound, so the preview uses one palette row
            // from 8 to 14, the same row for all four files.
            int startingPalette = spritePaletteRandomNumberGenerator.Next(8, 15);
            Bitmap gfx1 = IndexedBitmap.ToBitmap(rom.GetLevel(this.level).GetSpriteGraphicsSlots()[0].Decompress(), palette, 4, startingPalette);
            Bitmap gfx2 = IndexedBitmap.ToBitmap(rom.GetLevel(this.level).GetSpriteGraphicsSlots()[1].Decompress(), palette, 4, startingPalette);
            Bitmap gfx3 = IndexedBitmap.ToBitmap(rom.GetLevel(this.level).GetSpriteGraphicsSlots()[2].Decompress(), palette, 4, startingPalette);
            Bitmap gfx4 = IndexedBitmap.ToBitmap(rom.GetLevel(this.level).GetSpriteGraphicsSlots()[3].Decompress(), palette, 4, startingPalette);

            // Each file is drawn 64 pixels below the previous one, starting at the top of the
            // canvas.
            CopyRegionIntoImage(gfx1, new Rectangle(new Point(0, 0), gfx1.Size), ref b, new Rectangle(new Point(0, 0), gfx1.Size));
            CopyRegionIntoImage(gfx2, new Rectangle(new Point(0, 0), gfx2.Size), ref b, new Rectangle(new Point(0, 64), gfx2.Size));
            CopyRegionIntoImage(gfx3, new Rectangle(new Point(0, 0), gfx3.Size), ref b, new Rectangle(new Point(0, 128), gfx3.Size));
            CopyRegionIntoImage(gfx4, new Rectangle(new Point(0, 0), gfx4.Size), ref b, new Rectangle(new Point(0, 192), gfx4.Size));
            gfx1.Dispose();
            gfx2.Dispose();
            gfx3.Dispose();
            gfx4.Dispose();

            int? logicIndex;
            string[] logicDescriptions;
            getBackgroundLogics(out logicIndex, out logicDescriptions);
            // Without a behavior index the dialog cannot be built, so the preview bitmap is freed
            // and nothing changes.
            if (logicIndex == null)
            {
                b.Dispose();
                return;
            }

            OptionsForm opt = new OptionsForm(true, spriteStatusBarEnabled, spriteStatusBarAvailable, backgroundEditor.BackgroundColorTop, backgroundEditor.BackgroundColorBottom,
                spriteStatusBarTileValue, spriteStatusBarPaletteIndex, b, logicIndex.Value, logicDescriptions, getLayer3PatchPath());
            opt.ShowDialog();

            // Cancel leaves every setting as it was and frees the dialog and the preview.
            if (opt.DialogResult == DialogResult.Cancel)
            {
                opt.Dispose();
                b.Dispose();
                return;
            }

            changesMade = true;
            backgroundEditor.BackgroundColorTop = tileSelector.BackgroundColorTop =
                opt.topColor;
            backgroundEditor.BackgroundColorBottom = tileSelector.BackgroundColorBottom =
                opt.bottomColor;
            backgroundEditor.RepeatTilemap = opt.repeatBackground;
            backgroundEditor.AutoMagnification = opt.autoMagnification;
            // Turning automatic magnification off also resets the zoom to 1.
            if (!backgroundEditor.AutoMagnification) backgroundEditor.Magnification = 1;
            autoNormalize = opt.autoNormalize;
            spriteStatusBarEnabled = opt.useSpriteStatusBar;
            spriteStatusBarTileValue = opt.spriteStatusBarTileValue;
            spriteStatusBarPaletteIndex = opt.spriteStatusBarPaletteIndex;
            saveBackgroundLogic(opt.logicIndex);


            opt.Dispose();
            b.Dispose();
            backgroundEditor.Refresh();
            tileSelector.Refresh();
            // The status bar settings are written last, after both editors have repainted with the
            // new colors.
            saveSpriteStatusBarPatch();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The build timestamp is read twice, once for the date and once for the time.
            MessageBox.Show("Layer 3 Tilemap Editor" + "\r\n" +
                 "Garvetec" + "\r\n" +
                 "Build time / version: " + Program.RetrieveLinkerTimestamp().ToLongDateString() + " at " + Program.RetrieveLinkerTimestamp().ToLongTimeString() + "\r\n\r\n" +
                 "Layer 3 Customizer Patch created by zenraren.\r\n\r\n" +
                 "Please note that this program may contain bugs.  It should never crash your ROM, however.  On the off chance it does, please use Lunar Magic's build-in restore feature! It's super handy and super underused.\r\n\r\n" +
                 "This program is not directly a part of Lunar Magic in any way.  Please do not email Rendall Quist about any problems about this program.", "About");
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves through the Save handler with the form as sender, which keeps the window open
        /// afterwards. It saves to the current value of level, so WndProc calls it before switching
        /// levels.
        /// </summary>
        void saveBackgroundToLevel()
        {
            saveToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indexes 0x000–0x1FF fill the left 16 columns of the 32-row selector, and 0x200–0x3FF are
        /// moved into the right 16 columns. Example: 0x245 gives x = 5 and y = 0x24 = 36, which
        /// becomes (21, 4).
        /// </summary>
        static Point indexToSelectorPoint(int index)
        {
            //Converts a 10-bit SMW tiles number to an X/Y tilemap point.
            int x = index & 0xF;
            int y = (index & 0x3F0) >> 4;
            if (y >= 32)
            {
                y -= 32;
                x += 16;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Handles a custom window message (id 0xBECA). Its LParam carries a 16-bit message type in
        /// the high half, a 6-bit change type in bits 0–5 and a level number in bits 6–15. Example:
        /// 0x69424141 yields type 0x6942, change type 1 and level 0x105. Change type 1 reloads for
        /// the new level and change type 0 closes the form. Other messages, and change type 1 after
        /// its reload, fall through to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0xBECA)
            {
                //A message to update the window from Lunar Magic was sent.
                uint lParam = (uint)(int)m.LParam;
                // LParam is narrowed to 32 bits and read as unsigned so the high half can be
                // shifted down without sign extension.
                uint messageType = lParam >> 16;
                if (messageType == 0x6942)
                {
                    uint changeType = lParam & 0x3F;
                    uint newLevel = (lParam >> 6) & 0x3FF;
                    if (changeType == 1)
                    {
                        // Only a switch to a different level with unsaved work offers to save. The
                        // save goes to the old level because level is only updated afterwards.
                        if(level!=newLevel && changesMade)
                        {
                            if(MessageBox.Show("The level has been changed in Lunar Magic.  Save this background to the old level (0x"+
                                level.ToString("X3")+")?", "Layer 3 Background Editor", MessageBoxButtons.YesNo)==DialogResult.Yes)
                            {
                                saveBackgroundToLevel();
                            }
                        }
                        // The ROM is reopened from disk, and the new level's palette is read
                        // before its background, as in the constructor.
                        Rom rom = new Rom(romPath);
                        this.level = (int)newLevel;
                        this.palette = rom.GetLevel(this.level).GetPalette();
                        this.loadBackgroundFromROM(rom, this.level);
                        if (emergencyClose)
                        {
                            this.Close();
                            return;
                        }
                    }
                    if (changeType == 0)
                    {
                        //Save the background to the ROM before closing:
                        if(changesMade)
                        {
                            if(MessageBox.Show("The ROM has been changed in Lunar Magic, so this window must now close.  Save the current background to the old ROM?", "Layer 3 Background Editor", MessageBoxButtons.YesNo)==DialogResult.Yes)
                            {
                                saveBackgroundToLevel();
                            }
                        }
                        Close();
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }

        //UI functions for managing the programs current palette:

        byte[] generateRandomGraphicsFile()
        {
            //Always return 64 tiles:
            byte[] data = new byte[64 * 32];
            // Fills 2048 bytes, exactly one 0x800-byte graphics slot, with noise.
            // loadBackgroundFromExGFXFiles puts four of these into slots 4–7, the right half of
            // the selector, which Save refuses tiles from.
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(randomGraphicsFileRandom.Next() & 0xFF);
            return data;
        }

        byte[] generateEmptyTilemapGraphicsFile()
        {
            //64x32 tilemap with tile 0xFC on all tiles:
            byte[] data = new byte[64 * 32 * 2];
            // Only the low byte of each little-endian entry is set, so every one of the 2048
            // entries is tile 0xFC with palette 0, no flips and no priority.
            for (int i = 0; i < data.Length; i += 2)
                data[i] = 0xFC;
            return data;
        }

        /// <summary>
        /// Separate generators feed the options preview palette and the noise graphics.
        /// </summary>
        Random spritePaletteRandomNumberGenerator = new Random();
        Random randomGraphicsFileRandom = new Random();

        /// <summary>
        /// Loads six user-chosen files: four graphics files and two tilemap halves. Loading
        /// allocates a new allIndexedGraphics array, so the UpdateIndexedGraphics pass points every
        /// existing selector tile at the new array before the mode is reset.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ImportManualForm imf = new ImportManualForm();

            imf.ShowDialog();
            if (imf.DialogResult == DialogResult.Cancel)
                return;

            loadBackgroundFromExGFXFiles(imf.textBox1.Text, imf.textBox2.Text, imf.textBox3.Text,imf.textBox4.Text,
                imf.textBox5.Text, imf.textBox6.Text);
            backgroundTileUpdateType = BackgroundTileUpdateType.UpdateIndexedGraphics;
            tileSelector.RequestAllTileUpdate();
            backgroundTileUpdateType = BackgroundTileUpdateType.Unknown;
            this.ReplaceNullTiles();
            this.SetChangesMade();
        }

        /// <summary>
        /// A path that does not exist gives an all-zero buffer of the expected size, 0x800 bytes
        /// for graphics and 0x1000 for each tilemap half, so any field can be left blank.
        /// </summary>
        void loadBackgroundFromExGFXFiles(string gfx0Path, string gfx1Path, string gfx2Path, string gfx3Path, string tilemap1Path, string tilemap2Path)
        {
            const int decompressedGfxSize = 0x800;
            const int decompressedSize = 0x1000;

            byte[] gfx0 = File.Exists(gfx0Path) ? File.ReadAllBytes(gfx0Path) : new byte[decompressedGfxSize];
            byte[] gfx1 = File.Exists(gfx1Path) ? File.ReadAllBytes(gfx1Path) : new byte[decompressedGfxSize];
            byte[] gfx2 = File.Exists(gfx2Path) ? File.ReadAllBytes(gfx2Path) : new byte[decompressedGfxSize];
            byte[] gfx3 = File.Exists(gfx3Path) ? File.ReadAllBytes(gfx3Path) : new byte[decompressedGfxSize];
            byte[] tilemapTop = File.Exists(tilemap1Path) ? File.ReadAllBytes(tilemap1Path) : new byte[decompressedSize];
            byte[] tilemapBottom = File.Exists(tilemap2Path) ? File.ReadAllBytes(tilemap2Path) : new byte[decompressedSize];

            loadBackgroundFromExGFXFiles(gfx0, gfx1, gfx2, gfx3, tilemapTop, tilemapBottom);
            gfxSlot0 = gfxSlot1 = gfxSlot2 = gfxSlot3 = -1;
            backgroundEditor.SetToFullRefresh();
            backgroundEditor.Refresh();

        }

        /// <summary>
        /// Builds the 0x4000-byte graphics buffer from four slots of real data and four of noise.
        /// Each copy is cut to 0x800 bytes so a larger file cannot spill into the next slot. The
        /// two tilemap halves are then decoded as one wide and tall map of 0x1000 entries.
        /// </summary>
        void loadBackgroundFromExGFXFiles(byte[] gfx0, byte[] gfx1, byte[] gfx2, byte[] gfx3, byte[] tilemapTop, byte[] tilemapBottom)
        {
            const int decompressedGfxSize = 0x800;
            const int decompressedSize = 0x1000;

            //Make a random GFX file:
            byte[] randomGfx1 = generateRandomGraphicsFile();
            byte[] randomGfx2 = generateRandomGraphicsFile();
            byte[] randomGfx3 = generateRandomGraphicsFile();
            byte[] randomGfx4 = generateRandomGraphicsFile();

            // Slot k occupies bytes k*0x800 to k*0x800+0x7FF, which at 16 bytes per tile is tile
            // indexes k*0x80 to k*0x80+0x7F.
            allIndexedGraphics = new byte[decompressedGfxSize * 8];
            Array.Copy(gfx0, 0, allIndexedGraphics, 0, Math.Min(decompressedGfxSize, gfx0.Length));
            Array.Copy(gfx1, 0, allIndexedGraphics, decompressedGfxSize, Math.Min(decompressedGfxSize, gfx1.Length));
            Array.Copy(gfx2, 0, allIndexedGraphics, decompressedGfxSize * 2, Math.Min(decompressedGfxSize, gfx2.Length));
            Array.Copy(gfx3, 0, allIndexedGraphics, decompressedGfxSize * 3, Math.Min(decompressedGfxSize, gfx3.Length));
            Array.Copy(randomGfx1, 0, allIndexedGraphics, decompressedGfxSize * 4, Math.Min(decompressedGfxSize, randomGfx1.Length));
            Array.Copy(randomGfx2, 0, allIndexedGraphics, decompressedGfxSize * 5, Math.Min(decompressedGfxSize, randomGfx2.Length));
            Array.Copy(randomGfx3, 0, allIndexedGraphics, decompressedGfxSize * 6, Math.Min(decompressedGfxSize, randomGfx3.Length));
            Array.Copy(randomGfx4, 0, allIndexedGraphics, decompressedGfxSize * 7, Math.Min(decompressedGfxSize, randomGfx4.Length));

            //Next, load the background tile data:
            byte[] tilemapData = new byte[decompressedSize * 4];
            
            // The top half goes first and the bottom half directly after it, the same order
            // ConvertTilemapToData writes them in.
            Array.Copy(tilemapTop, 0, tilemapData, 0, tilemapTop.Length);
            Array.Copy(tilemapBottom, 0, tilemapData, tilemapTop.Length, tilemapBottom.Length);

            // With isWide and isTall both true, entries 0–0x3FF fill the top-left 32×32 quadrant,
            // followed by top-right, bottom-left and bottom-right.
            backgroundEditor.SetTilemap(createTilemapFromBytes(tilemapData, decompressedSize, false,true,true));

            // The slot numbers become -1 on every path through here. UpdateGfxSlots and Save later
            // find file numbers by comparing graphics data.
            gfxSlot0 = gfxSlot1 = gfxSlot2 = gfxSlot3 = -1;

            backgroundEditor.SetToFullRefresh();

            backgroundEditor.Refresh();

        }

        /// <summary>
        /// Reads a level's layer 3 setup from layer3data.asm: four graphics file numbers from the
        /// Layer3ExGFX tables, and an image index from Layer3Images that selects a pair of tilemap
        /// file numbers in L3TilemapGFXFiles. A failed precondition sets emergencyClose instead of
        /// throwing. Missing files are replaced by fallbacks so the editor still opens.
        /// </summary>
        void loadBackgroundFromROM(Rom rom, int sourceLevel)
        {
            if(!rom.GetLevel(this.level).UsesCustomPalette())
            {
                MessageBox.Show("This level does not use a custom palette. This must be enabled before continuing.", "Layer 3 Background Editor");
                emergencyClose = true;
                return;
            }

            
            if (!File.Exists(Path.Combine(getLayer3PatchPath(), "layer3data.asm")))
            {
                MessageBox.Show("This program needs the Layer 3 Customizer patch to continue.  Please " +
                    "download it from SMWCentral, and place its contents into the same folder as your ROM, and try again.");
                emergencyClose = true;
                return;
            }

            GraphicsFileInfoList fileList = new GraphicsFileInfoList(rom);

            string layerPath = Path.Combine(getLayer3PatchPath(), "layer3data.asm");

            Patch patch = new Patch(layerPath);
            PatchTable imagesTable = new PatchTable(patch, "Layer3Images");
            PatchTable graphicsFiles = new PatchTable(patch, "Layer3ExGFX");
            PatchTable graphicsFiles2 = new PatchTable(patch, "Layer3ExGFX2");
            PatchTable graphicsFiles3 = new PatchTable(patch, "Layer3ExGFX3");
            PatchTable graphicsFiles4 = new PatchTable(patch, "Layer3ExGFX4");
            PatchTable mapTable = new PatchTable(patch, "L3TilemapGFXFiles");

            gfxSlot0 = graphicsFiles.GetIntegerAt(sourceLevel);
            gfxSlot1 = graphicsFiles2.GetIntegerAt(sourceLevel);
            gfxSlot2 = graphicsFiles3.GetIntegerAt(sourceLevel);
            gfxSlot3 = graphicsFiles4.GetIntegerAt(sourceLevel);


            // Image 0 means no image and 127 stands for no tilemap file. Image n of 1 or more uses
            // entries 2(n−1) and 2(n−1)+1, so image 3 reads entries 4 and 5.
            int imageIndex = imagesTable.GetIntegerAt(sourceLevel);
            int mapSlot1;
            if (imageIndex != 0)
                mapSlot1 = mapTable.GetIntegerAt((imageIndex - 1) * 2);
            else
                mapSlot1 = 127;
            int mapSlot2;
            if(imageIndex!=0)
                mapSlot2 = mapTable.GetIntegerAt((imageIndex - 1) * 2 + 1);
            else
                mapSlot2 = 127;

            //Now, check if this seems like the right number.  Depending on version of the patch, it might not work.
            if (fileList.GetBitmapAt(this.gfxSlot0) == null)
            {
                MessageBox.Show("Error: Graphics slot 1 (ExGFX" + gfxSlot0.ToString("X") + ".bin) is missing from your ROM. " +
                    "Either some of your graphics files are missing or aren't inserted.  File 0x28 will be used for now.","Layer 3 Background Editor");
                // A missing graphics file is replaced by that slot's fixed fallback, so slots 0–3
                // take files 0x28–0x2B.
                this.gfxSlot0 = 0x28;
            }
            if (fileList.GetBitmapAt(this.gfxSlot1) == null)
            {
                MessageBox.Show("Error: Graphics slot 2 (ExGFX" + gfxSlot1.ToString("X") + ".bin) is missing from your ROM. " +
                    "Either some of your graphics files are missing or aren't inserted.  File 0x29 will be used for now.", "Layer 3 Background Editor");
                this.gfxSlot1 = 0x29;
            }
            if (fileList.GetBitmapAt(this.gfxSlot2) == null)
            {
                MessageBox.Show("Error: Graphics slot 3 (ExGFX" + gfxSlot2.ToString("X") + ".bin) is missing from your ROM. " +
                    "Either some of your graphics files are missing or aren't inserted.  File 0x2A will be used for now.", "Layer 3 Background Editor");
                this.gfxSlot2 = 0x2A;
            }
            if (fileList.GetBitmapAt(this.gfxSlot3) == null)
            {
                MessageBox.Show("Error: Graphics slot 4 (ExGFX" + gfxSlot3.ToString("X") + ".bin) is missing from your ROM. " +
                    "Either some of your graphics files are missing or aren't inserted.  File 0x2B will be used for now.", "Layer 3 Background Editor");
                this.gfxSlot3 = 0x2B;
            }
            // 127 gets no missing-file message because it already means an empty tilemap half.
            if (fileList.GetBitmapAt(mapSlot1) == null && mapSlot1 != 127)
            {
                MessageBox.Show("Error: The top half of this background's tilemap (compressed in ExGFX"+mapSlot1.ToString("X")+".bin) is missing from your ROM.", "Layer 3 Background Editor");
                mapSlot1 = 127;
            }
            if (fileList.GetBitmapAt(mapSlot2) == null && mapSlot2 != 127)
            {
                MessageBox.Show("Error: The bottom half of this background's tilemap (compressed in ExGFX" + mapSlot2.ToString("X") + ".bin) is missing from your ROM.", "Layer 3 Background Editor");
                mapSlot2 = 127;
            }
            
            byte[] gfxFile0 = fileList.GetBitmapAt(gfxSlot0);
            byte[] gfxFile1 = fileList.GetBitmapAt(gfxSlot1);
            byte[] gfxFile2 = fileList.GetBitmapAt(gfxSlot2);
            byte[] gfxFile3 = fileList.GetBitmapAt(gfxSlot3);
            byte[] tilemapTop = fileList.GetBitmapAt(mapSlot1);
            byte[] tilemapBottom = fileList.GetBitmapAt(mapSlot2);

            // A tilemap half with no data becomes an all-0xFC map, so the background shows that
            // tile instead of failing to load.
            if (tilemapTop == null)
                tilemapTop = generateEmptyTilemapGraphicsFile();
            if (tilemapBottom == null)
                tilemapBottom = generateEmptyTilemapGraphicsFile();

            loadBackgroundFromExGFXFiles(gfxFile0,gfxFile1,gfxFile2,gfxFile3,tilemapTop,tilemapBottom);

            // The selector is rebuilt because the inner loader replaced allIndexedGraphics.
            RefreshTileSelectorTiles();
        }

        /// <summary>
        /// Creates one unflipped, palette-0 tile per 16 bytes of allIndexedGraphics, which is 1024
        /// tiles for 0x4000 bytes. Each tile goes to its indexToSelectorPoint position, filling the
        /// 32×32 selector exactly.
        /// </summary>
        private void RefreshTileSelectorTiles()
        {
            
            for (int i = 0; i < allIndexedGraphics.Length; i += 16)
            {
                Tile tile = new Tile(allIndexedGraphics, palette, i / 16, false, false, 0, false);
                Point p = indexToSelectorPoint(tile.TileIndex);
                tileSelector.SetTileAt(p.X, p.Y, tile);
            }

        }

        /// <summary>
        /// Each palette box takes its row from the last character of its control name, so
        /// paletteBox3 gives row 3. It draws the row's four 2bpp colors as squares as wide as the
        /// box is high; at 31 pixels that is 124 pixels, the box's width. The selected row gets a
        /// red and orange-red double frame and the others a plain frame.
        /// </summary>
        private void paletteBox_Paint(object sender, PaintEventArgs e)
        {
            // Paint can run before any palette is loaded, and then nothing is drawn.
            if (palette == null)
                return;

            string name = ((PictureBox)sender).Name;
            int paletteIndex = Convert.ToInt32(name[name.Length - 1].ToString());

            int boxHeight = ((PictureBox)sender).Height;
            for (int i = 0; i < 4; i++)
                using (SolidBrush brush = new SolidBrush(palette.GetColorBy2Bpp(i, paletteIndex)))
                    e.Graphics.FillRectangle(brush, new Rectangle(i * boxHeight, 0, boxHeight, boxHeight));

            if (paletteIndex != currentlySelectedPalette)
                e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0,
                    boxHeight * 4 - 1, boxHeight - 1);
            else
            {
                e.Graphics.DrawRectangle(Pens.Red, 0, 0, boxHeight * 4 - 1, boxHeight - 1);
                e.Graphics.DrawRectangle(Pens.OrangeRed, 1, 1, boxHeight * 4 - 3, boxHeight - 3);
            }
        }

        /// <summary>
        /// Changing the combo box lets its change handler do the repainting and the selector
        /// update.
        /// </summary>
        private void paletteBox_Click(object sender, EventArgs e)
        {
            string name = ((PictureBox)sender).Name;
            int paletteIndex = Convert.ToInt32(name[name.Length - 1].ToString());

            paletteComboBox.SelectedIndex = paletteIndex;
        }

        /// <summary>
        /// Repaints all eight boxes so the highlight moves, then has the selector restamp its
        /// tiles, which tileSelector_TilePropertyUpdate gives the new palette index.
        /// </summary>
        private void paletteComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentlySelectedPalette = paletteComboBox.SelectedIndex;
            paletteBox0.Refresh();
            paletteBox1.Refresh();
            paletteBox2.Refresh();
            paletteBox3.Refresh();
            paletteBox4.Refresh();
            paletteBox5.Refresh();
            paletteBox6.Refresh();
            paletteBox7.Refresh();
            tileSelector.RequestAllTileUpdate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// When tiles are selected in the selector, a floating paste in the background places them
        /// at the destination's top-left corner, and Handled marks the paste as done here.
        /// </summary>
        private void backgroundEditor_TilesFloatPaste(object sender, TileFloatPasteEventArgs e)
        {
            if (tileSelector.TilesAreSelected)
            {
                Tilemap pastedTilemap = tileSelector.GetSelectedTiles();
                backgroundEditor.SetSelectedTilemap(e.DestinationRectangle.X, e.DestinationRectangle.Y, pastedTilemap);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Selecting in the background clears the selector's selection, so a later floating paste
        /// does not pick up selector tiles.
        /// </summary>
        private void backgroundEditor_TilesSelected(object sender, TilesSelectedEventArgs e)
        {
            tileSelector.DeselectTiles();
        }

        /// <summary>
        /// Flip X and Priority both use this handler. Either way the selector restamps its tiles
        /// with the current checkbox states.
        /// </summary>
        private void flipXCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            tileSelector.RequestAllTileUpdate();
            tileSelector.Refresh();
        }

        private void flipYCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            tileSelector.RequestAllTileUpdate();
            tileSelector.Refresh();
        }

        /// <summary>
        /// Shows the hovered background tile's properties in the status bar. Indexes of 0x200 and
        /// above turn red because Save refuses them. When nothing is selected in the selector, it
        /// also switches the palette combo to the tile's palette and highlights the tile, using the
        /// same mapping as indexToSelectorPoint.
        /// </summary>
        private void backgroundEditor_TileHover(object sender, TileHoverEventArgs e)
        {
            //Much of this code is copied from the tile selector, but the actual data is taken from the main editor window:
            if (e.Tile == null)
            {
                // Over no tile every field shows a question mark, and the position label keeps its
                // last value.
                tileIndexLabel.Text = "Tile Index: 0x???";
                tileXFlipLabel.Text = "X Flip: ?";
                tileYFlipLabel.Text = "Y Flip: ?";
                tilePriorityLabel.Text = "Priority: ?";
                tilePaletteLabel.Text = "Palette : ?";
                return;
            }
            Tile tile = (Tile)e.Tile;

            tileIndexLabel.Text = "Tile Index: 0x" + tile.TileIndex.ToString("X3");
            if (tile.TileIndex >= 0x200)
                tileIndexLabel.ForeColor = Color.Red;
            else
                tileIndexLabel.ForeColor = Color.Black;
            tileXFlipLabel.Text = "X Flip: " + (tile.FlipX ? "✓" : "✗");
            tileYFlipLabel.Text = "Y Flip: " + (tile.FlipY ? "✓" : "✗");
            tilePriorityLabel.Text = "Priority: " + (tile.Priority ? "✓" : "✗");
            tilePaletteLabel.Text = "Palette : " + tile.PaletteIndex;
            tilePosLabel.Text = "(0x" + e.X.ToString("X3") + ", 0x" + e.Y.ToString("X3") + ")";

            if (!tileSelector.TilesAreSelected)
            {
                int x = tile.TileIndex & 0xF;
                int y = (tile.TileIndex & 0x3F0) >> 4;
                if (y >= 32)
                {
                    y -= 32;
                    x += 16;
                }

                // Setting the combo triggers a full restamp of the selector, so the selector
                // previews the hovered tile's palette.
                paletteComboBox.SelectedIndex = tile.PaletteIndex;
                tileSelector.HighlightTile(x, y);
            }
        }

        /// <summary>
        /// Stamps the flip, priority and palette controls onto each selector tile it receives, so
        /// the selector previews tiles as they would be placed. The UpdatePalette and
        /// UpdateIndexedGraphics modes also rebind the tile to the current palette or graphics
        /// array and call InvalidateGraphics.
        /// </summary>
        private void tileSelector_TilePropertyUpdate(object sender, TileEventArgs e)
        {
            if (e.Tile == null)
                return;
            Tile t = (Tile)e.Tile;

            t.FlipX = flipXCheckBox.Checked;
            t.FlipY = flipYCheckBox.Checked;
            t.Priority = priorityCheckBox.Checked;
            t.PaletteIndex = paletteComboBox.SelectedIndex;
            if (backgroundTileUpdateType == BackgroundTileUpdateType.UpdatePalette)
            {
                t.Palette = palette;
                t.InvalidateGraphics();
            }
            else if (backgroundTileUpdateType == BackgroundTileUpdateType.UpdateIndexedGraphics)
            {
                t.Data = allIndexedGraphics;
                t.InvalidateGraphics();
            }
        }

        /// <summary>
        /// Copies one 16-byte tile out of allIndexedGraphics; for example, index 5 gives bytes
        /// 0x50–0x5F.
        /// </summary>
        byte[] getIndexedTileData(int index)
        {
            byte[] data = new byte[0x10];
            Array.Copy(allIndexedGraphics, index * 0x10, data, 0, 0x10);
            return data;
        }

        /// <summary>
        /// Decodes little-endian 16-bit tilemap entries into a 64×64 Tilemap. Entry bits: 15 is Y
        /// flip, 14 X flip, 13 priority, 12–10 palette and 9–0 tile index, so 0x6C12 is X flip with
        /// priority, palette 3, tile 0x012. Entries fill 32×32 quadrants row by row, and isWide and
        /// isTall decide the order of the quadrants.
        /// </summary>
        Tilemap createTilemapFromBytes(byte[] data, int totalSourceTileCount, bool largeTiles, bool isWide, bool isTall)
        {
            Tilemap tilemap = new Tilemap();
            tilemap.Resize(64, 64);

            int currentXinMap = 0;
            int currentYinMap = 0;
            int quadrantOffsetX = 0;
            int quadrantOffsetY = 0;
            const int tilemapWidth = 64;
            const int tilemapHeight = 64;

            for (int i = 0; i < totalSourceTileCount; i++)
            {
                byte lower = data[i * 2 + 0];
                byte upper = data[i * 2 + 1];

                // Low byte first, so bytes 0x12 then 0x6C combine to 0x6C12.
                ushort combined = (ushort)(lower | (upper << 8));

                //Next, assign appropriate values:
                bool yFlip = ((combined & 0x8000) != 0x0);
                bool xFlip = ((combined & 0x4000) != 0x0);
                bool priority = ((combined & 0x2000) != 0x0);
                int paletteIndex = ((combined & 0x1C00) >> 10);
                int tileIndex = (combined & 0x3FF);

                int x = quadrantOffsetX+currentXinMap;
                int y = quadrantOffsetY+currentYinMap;
                // Large tiles expand one entry into a 2×2 block of indexes n, n+1, n+0x10 and
                // n+0x11 at doubled coordinates masked to 0–127. Flips swap the block's positions
                // as well as being set on each tile.
                if (!largeTiles)
                {
                    //Great, we can use regular 8x8 tiles.
                    Tile t = new Tile(allIndexedGraphics, palette,
                    tileIndex, xFlip, yFlip, paletteIndex, priority);
                    tilemap.SetAt(x, y, t);
                }
                else
                {
                    //Load large tiles:
                    Tile topLeftTile = new Tile(allIndexedGraphics, palette,
                        tileIndex, xFlip, yFlip, paletteIndex, priority);
                    Tile topRightTile = new Tile(allIndexedGraphics, palette,
                        tileIndex + 1, xFlip, yFlip, paletteIndex, priority);
                    Tile bottomLeftTile = new Tile(allIndexedGraphics, palette,
                        tileIndex + 0x10, xFlip, yFlip, paletteIndex, priority);
                    Tile bottomRightTile = new Tile(allIndexedGraphics, palette,
                        tileIndex + 0x11, xFlip, yFlip, paletteIndex, priority);

                    //Wrapped: & (tilemapWidth*2-1)==tilemapWidth*2-1 && &(tilemapHeight*2-1)==tilemapHeight*2-1
                    if(!xFlip && !yFlip)
                    {
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), topLeftTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), topRightTile);
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), bottomLeftTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), bottomRightTile);
                    }
                    else if (xFlip && !yFlip)
                    {
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), topRightTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), topLeftTile);
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), bottomRightTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), bottomLeftTile);
                    }
                    else if (!xFlip && yFlip)
                    {
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), bottomLeftTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), bottomRightTile);
                        tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), topLeftTile);
                        tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), topRightTile);
                    }
                    else if (xFlip)
                    {
                        if (yFlip)
                        {
                            tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), bottomRightTile);
                            tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2) & (tilemapHeight * 2 - 1), bottomLeftTile);
                            tilemap.SetAt((x * 2) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), topRightTile);
                            tilemap.SetAt((x * 2 + 1) & (tilemapWidth * 2 - 1), (y * 2 + 1) & (tilemapHeight * 2 - 1), topLeftTile);
                        }
                    }
                }

                // After 32 entries the column wraps to the next row, and after 32 rows the next
                // quadrant begins. With only isWide set the order is top-left then top-right; with
                // only isTall it is top-left then bottom-left.
                currentXinMap++;
                if (currentXinMap == 32)
                {
                    currentXinMap = 0;
                    currentYinMap++;
                }
                if (currentYinMap == 32)
                {
                    currentXinMap = 0;
                    currentYinMap = 0;
                    if (quadrantOffsetX == 0 && quadrantOffsetY == 0)
                    {
                        //Upper left quadrant to other quadrants:
                        if (isWide)
                        {
                            quadrantOffsetX = 32;
                            quadrantOffsetY = 0;
                        }
                        else if (isTall)
                        {
                            quadrantOffsetX = 0;
                            quadrantOffsetY = 32;
                        }
                    }
                    else if (quadrantOffsetX == 32 && quadrantOffsetY == 0)
                    {
                        //Next quadrant action:
                        if (isTall)
                        {
                            quadrantOffsetX = 0;
                            quadrantOffsetY = 32;
                        }
                    }
                    else if (quadrantOffsetX == 0 && quadrantOffsetY == 32)
                    {
                        if (isTall && isWide)
                        {
                            quadrantOffsetX = 32;
                            quadrantOffsetY = 32;
                        }
                    }
                }
            }
            return tilemap;
        }

        /// <summary>
        /// Builds the editor state from raw video memory: tilemap entries read from tilemapAddress,
        /// 0x4000 bytes of graphics from chrAddress, and a new palette from color memory. There are
        /// 1024 entries per 32×32 screen, doubled for wide and doubled again for tall, so a
        /// wide-only map is 2048 entries or 4096 bytes.
        /// </summary>
        void createFromVram(byte[] vram, byte[] cgram, int tilemapAddress, int chrAddress, bool largeTiles, bool isWide, bool isTall)
        {
            const int tilemapWidth = 64;
            const int tilemapHeight = 64;
            //Conjure up the tilemap:
            
            if (largeTiles && (isWide || isTall))
                MessageBox.Show("Note: This is a 128x128 tilemap; SMW only supports 64x64.  Only the top-right corner of this tilemap can be imported.");

            //This matters only for SMW, because SMW is special; other games will have bigger tilemaps,
            //and we will need to design a new method of importing then.
            int tilemapDataSize = (isWide ? 64 : 32) * (isTall ? 64 : 32);
            //Read 1 tile at a time:
            byte[] tilemapData = new byte[tilemapDataSize * 2];

            int byteSize = tilemapData.Length;
            // A copy that would run past the 64 KiB buffer is cut at its end. Example: address
            // 0xF800 with 0x1000 bytes requested copies only 0x800, and the rest stays zero.
            if (tilemapAddress + byteSize >= 0x10000)
                byteSize = 0x10000 - tilemapAddress;
            Array.Copy(vram, tilemapAddress, tilemapData, 0, byteSize);

            //Next, read the graphics:
            allIndexedGraphics = new byte[0x4000];
            byteSize = allIndexedGraphics.Length;
            if (chrAddress + byteSize >= 0x10000)
                byteSize = 0x10000 - chrAddress;
            Array.Copy(vram, chrAddress, allIndexedGraphics, 0, byteSize);

            // The imported palette replaces the drawing palette. savedImportedPalette was cleared
            // by the caller, so Save warns until the palette is stored.
            palette = new Palette(cgram);

            backgroundEditor.ResizeTilemap(tilemapWidth,tilemapHeight);
            backgroundEditor.SetTilemap(createTilemapFromBytes(tilemapData, tilemapDataSize, largeTiles, isWide, isTall));
            // The selector is rebuilt because allIndexedGraphics was replaced.
            RefreshTileSelectorTiles();
        }

        /// <summary>
        /// Cuts an 8×8 tile out of a grid of sheet bitmaps indexed by file and palette. Bits 0–3 of
        /// the index pick the column, bits 4–6 the row and bits 7–9 the file. Example: 0x1A3 gives
        /// column 3, row 2, file 3, which is rectangle (24, 16, 8, 8) of sheet [3, palette].
        /// </summary>
        Bitmap getBitmapByIndex(Bitmap[,] allBitmaps, int index, int palette)
        {
            //Returns a Bitmap based on the b9-0 value read from the Tilemap.  This conversion cannot
            //be stored in the tilemap class because it depends on palette as well as the index.
            int tilePos = index & 0xF;
            int page = (index >> 4) & 0x7;
            int gfxFile = (index >> 7) & 0x7;
            return allBitmaps[gfxFile, palette].Clone(new Rectangle(tilePos * 8, page * 8, 8, 8), System.Drawing.Imaging.PixelFormat.Undefined);
        }

        /// <summary>
        /// Reads a little-endian word, so bytes 0x34 then 0x12 give 0x1234.
        /// </summary>
        UInt16 readWordFromArray(byte[] array, int offset)
        {
            ushort lower = array[offset];
            ushort upper = array[offset + 1];

            return (ushort)(lower | (upper << 8));
        }

        /// <summary>
        /// Reads the whole save state, checks its 26-byte version text, and takes register values
        /// and the full video and color memory from fixed offsets. Any ArgumentException, from the
        /// header check or from Array.Copy on a short file, is reported by
        /// newToolStripMenuItem_Click as an invalid save state.
        /// </summary>
        void CreateTilemapFromZST(string filepath)
        {
            byte[] file = File.ReadAllBytes(filepath);

            int layer012ControlOffset = 104;
            int tilemapAddressOffset = 111;
            int tilemapSizeOffset = 141;
            int chrAddressOffset = 147;
            int vramOffset = 134163;
            int cgramOffset = 1560;

            //First, verify that this is a valid ZSNES save state file:
            byte[] verify = new byte[26];
            for (int i = 0; i < 26; i++)
                verify[i] = file[i];
            if (Encoding.Default.GetString(verify) != "ZSNES Save State File V143")
                throw new ArgumentException("File is not a valid ZSNES save state file.");

            byte[] vramData = new byte[0x10000];
            byte[] cgramData = new byte[512];

            byte layer012Control = file[layer012ControlOffset];
            UInt16 tilemapAddress = readWordFromArray(file, tilemapAddressOffset);

            byte tilemapSize = file[tilemapSizeOffset];
            UInt16 chrAddress = readWordFromArray(file, chrAddressOffset);

            

            //Next, read the entire VRAM and CGRAM contents:
            Array.Copy(file, vramOffset, vramData, 0, 0x10000);
            Array.Copy(file, cgramOffset, cgramData, 0, 0x200);

            // Bit 2 of the layer control byte selects large tiles. Size value 1 means wide, 2 tall
            // and 3 both, so 0 gives a single 32×32 screen.
            bool largeTiles = ((layer012Control & 0x4) != 0);
            bool isWide = tilemapSize == 1 || tilemapSize == 3;
            bool isTall = tilemapSize == 2 || tilemapSize == 3;

            savedImportedPalette = false;

            createFromVram(vramData, cgramData, tilemapAddress, chrAddress, largeTiles, isWide, isTall);
        }

        /// <summary>
        /// After a successful import, empty cells get the default tile, the slot numbers stay
        /// unknown until files are assigned, and the form is marked changed.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openZSTFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            try
            {
                CreateTilemapFromZST(openZSTFileDialog.FileName);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("\"" + openZSTFileDialog.FileName + "\" is not a valid ZSNES save state.", "Layer 3 Background Editor");
                return;
            }
            catch
            {
                MessageBox.Show("\"" + openZSTFileDialog.FileName + "\" could not be opened.", "Layer 3 Background Editor");
                return;
            }
            this.ReplaceNullTiles();

            gfxSlot0 = gfxSlot1 = gfxSlot2 = gfxSlot3 = -1;

            SetChangesMade();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.CutTiles();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.CopyTiles();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.PasteTiles();
        }

        private void flipHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FlipHorizontally is in force only for the duration of the call, so
            // backgroundEditor_TilePropertyUpdate toggles FlipX on each tile the editor reports;
            // resetting it keeps later updates from flipping.
            backgroundTileUpdateType = BackgroundTileUpdateType.FlipHorizontally;
            backgroundEditor.FlipSelectionHorizontally();
            backgroundTileUpdateType = BackgroundTileUpdateType.Unknown;
        }

        private void flipVerticallyStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the horizontal flip, toggling FlipY instead.
            backgroundTileUpdateType = BackgroundTileUpdateType.FlipVertically;
            backgroundEditor.FlipSelectionVertically();
            backgroundTileUpdateType = BackgroundTileUpdateType.Unknown;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.DeleteTiles();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.SelectAll();
        }

        private void deselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            backgroundEditor.DeselectTiles();
        }

        /// <summary>
        /// Mode read by both TilePropertyUpdate handlers. Unknown leaves background tiles as they
        /// are. The flip and palette-index modes act on the background's selected tiles.
        /// UpdatePalette and UpdateIndexedGraphics rebind tiles after the palette or the graphics
        /// buffer has been replaced.
        /// </summary>
        enum BackgroundTileUpdateType
        {
            Unknown,
            FlipHorizontally,
            FlipVertically,
            ChangePaletteIndex,
            UpdatePalette,
            UpdateIndexedGraphics
        }

        /// <summary>
        /// Any reported tile change marks the form dirty, even one with a null tile. The mode
        /// decides the change: flips toggle, ChangePaletteIndex writes newIndexForPaletteChange,
        /// and the two update modes rebind the tile and invalidate its graphics.
        /// </summary>
        private void backgroundEditor_TilePropertyUpdate(object sender, TileEventArgs e)
        {
            SetChangesMade();
            if (e.Tile == null)
                return;
            if(backgroundTileUpdateType == BackgroundTileUpdateType.FlipHorizontally)
                ((Tile)e.Tile).FlipX = !((Tile)e.Tile).FlipX;
            else if (backgroundTileUpdateType == BackgroundTileUpdateType.FlipVertically)
                ((Tile)e.Tile).FlipY = !((Tile)e.Tile).FlipY;
            else if (backgroundTileUpdateType == BackgroundTileUpdateType.ChangePaletteIndex)
                ((Tile)e.Tile).PaletteIndex = newIndexForPaletteChange;
            else if (backgroundTileUpdateType == BackgroundTileUpdateType.UpdatePalette)
            {
                ((Tile)e.Tile).Palette = palette;
                ((Tile)e.Tile).InvalidateGraphics();
            }
            else if (backgroundTileUpdateType == BackgroundTileUpdateType.UpdateIndexedGraphics)
            {
                ((Tile)e.Tile).Data = allIndexedGraphics;
                ((Tile)e.Tile).InvalidateGraphics();
            }
        }

        private void tileSelector_TilesFloatPaste(object sender, TileFloatPasteEventArgs e)
        {
        }

        private void tileSelector_TileCopyPaste(object sender, TileMoveEventArgs e)
        {
        }

        private void ContextMenuStrip_Opened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only a single selected selector tile can become the default, which matches when the
        /// button is enabled. The tile keeps the flips, priority and palette last stamped onto it,
        /// and the selection is cleared afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //Use this tile in the selector as the default tile:
            if (tileSelector.TilesAreSelected)
            {
                Rectangle bounds = tileSelector.GetSelectedTilesBoundary();
                if (bounds.Width == 1 && bounds.Height == 1)
                {
                    backgroundEditor.DefaultTile = tileSelector.GetSelectedTiles().GetAt(0, 0).Clone<Tile>();
                    tileSelector.DeselectTiles();
                }
            }
        }

        /// <summary>
        /// The button is enabled exactly when one single selector tile is selected.
        /// </summary>
        private void tileSelector_SelectionChanged(object sender, EventArgs e)
        {
            Rectangle bounds = tileSelector.GetSelectedTilesBoundary();
            if (tileSelector.TilesAreSelected && bounds.Width == 1 && bounds.Height == 1)
            {
                button1.Enabled = true;
            }
            else
            {
                button1.Enabled = false;
            }
        }

        /// <summary>
        /// Runs a find-and-replace over every background cell using the ReplaceForm settings. A
        /// cell matches when each active criterion holds. Its tile index must appear in the "from"
        /// selection, if there is one. Its flips, priority and palette must equal the "from" values
        /// unless these are DontCare or -1. Matching cells receive the "to" index and the flip,
        /// priority and palette changes.
        /// </summary>
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReplaceForm replace = new ReplaceForm(allIndexedGraphics, palette);
            replace.ShowDialog();
            if (replace.replaceType == ReplaceForm.ReplaceType.Cancel)
                return;

            Rectangle fromSelector = replace.fromTilemapSelector.GetSelectedTilesBoundary();
            Rectangle toSelector = replace.toTilemapSelector.GetSelectedTilesBoundary();

            for (int y = 0; y < backgroundEditor.TileCountY; y++)
                for (int x = 0; x < backgroundEditor.TileCountX; x++)
                {
                    Tile tile = (Tile)backgroundEditor.GetTileAt(x, y);
                    //Try to match the " from" tile:
                    bool tileIndexMatches = false;
                    int toTileIndex = -1;
                    bool xFlipMatches = false;
                    bool yFlipMatches = false;
                    bool priorityMatches = false;
                    bool paletteIndexMatches = false;

                    // The "from" selection is scanned row by row. The first cell whose index
                    // equals the background tile sets the match, and its offset picks the
                    // replacement, wrapping over the "to" selection. Example: "from" is 2×1 at (4,
                    // 0) and "to" is 1×1 at (10, 3); a match at (5, 0) has offset (1, 0) and reads
                    // (10 + 1 % 1, 3) = (10, 3).
                    for (int yA = fromSelector.Y; yA < fromSelector.Bottom; yA++)
                        for (int xA = fromSelector.X; xA < fromSelector.Right; xA++)
                        {
                            int sX = xA - fromSelector.X;
                            int sY = yA - fromSelector.Y;
                            int toX = -1;
                            int toY = -1;
                            if (toSelector != Rectangle.Empty)
                            {
                                toX = toSelector.X + (sX % toSelector.Width);
                                toY = toSelector.Y + (sY % toSelector.Height);
                            }

                            Tile fromTile = (Tile)replace.fromTilemapSelector.GetTileAt(xA, yA);

                            Tile toTile = null;
                            if (toX != -1)
                                toTile = (Tile)replace.toTilemapSelector.GetTileAt(toX, toY);
                            if (fromTile.TileIndex == tile.TileIndex)
                            {
                                tileIndexMatches = true;
                                if (toTile != null)
                                    toTileIndex = toTile.TileIndex;
                                // Setting yA to Bottom before the break ends the outer loop as
                                // well.
                                yA = fromSelector.Bottom;
                                break; //y-break-condition
                            }
                        }
                    xFlipMatches = tile.FlipX == replace.fromXFlip.TriToBool();
                    yFlipMatches = tile.FlipY == replace.fromYFlip.TriToBool();
                    priorityMatches = tile.Priority == replace.fromPriority.TriToBool();
                    paletteIndexMatches = tile.PaletteIndex == replace.fromPaletteIndex;

                    bool replaceSucceeded = true;
                    if (replace.fromTilemapSelector.GetSelectedTilesBoundary() != Rectangle.Empty)
                        replaceSucceeded = tileIndexMatches && replaceSucceeded;
                    if (replace.fromXFlip != ReplaceForm.SearchType.DontCare)
                        replaceSucceeded = xFlipMatches && replaceSucceeded;
                    if (replace.fromYFlip != ReplaceForm.SearchType.DontCare)
                        replaceSucceeded = yFlipMatches && replaceSucceeded;
                    if (replace.fromPriority != ReplaceForm.SearchType.DontCare)
                        replaceSucceeded = priorityMatches && replaceSucceeded;
                    if (replace.fromPaletteIndex != -1)
                        replaceSucceeded = paletteIndexMatches && replaceSucceeded;


                    //Try to replace the tile:
                    if (replaceSucceeded)
                    {
                        // With no "to" selection, toTileIndex stays -1 and the tile index is kept.
                        if (toTileIndex != -1)
                            tile.TileIndex = toTileIndex;

                        if (replace.toXFlip == ReplaceForm.SearchType.False ||
                            replace.toXFlip == ReplaceForm.SearchType.True)
                            tile.FlipX = replace.toXFlip.TriToBool();
                        else if (replace.toXFlip == ReplaceForm.SearchType.Opposite)
                            tile.FlipX = !tile.FlipX;

                        if (replace.toYFlip == ReplaceForm.SearchType.False ||
                            replace.toYFlip == ReplaceForm.SearchType.True)
                            tile.FlipY = replace.toYFlip.TriToBool();
                        else if (replace.toYFlip == ReplaceForm.SearchType.Opposite)
                            tile.FlipY = !tile.FlipY;

                        if (replace.toPriority == ReplaceForm.SearchType.False ||
                            replace.toPriority == ReplaceForm.SearchType.True)
                            tile.Priority = replace.toPriority.TriToBool();
                        else if (replace.toPriority == ReplaceForm.SearchType.Opposite)
                            tile.Priority = !tile.Priority;

                        // Increase and Decrease wrap within 0–7 through & 7, so 6 + 3 gives 1 and
                        // 1 − 3 gives 6.
                        if (replace.toPaletteChangeType == ReplaceForm.PaletteChangeType.Change)
                            tile.PaletteIndex = replace.toPaletteIndexValue;
                        else if (replace.toPaletteChangeType == ReplaceForm.PaletteChangeType.Increase)
                            tile.PaletteIndex = (tile.PaletteIndex + replace.toPaletteIndexValue) & 0x7;
                        else if (replace.toPaletteChangeType == ReplaceForm.PaletteChangeType.Decrease)
                            tile.PaletteIndex = (tile.PaletteIndex - replace.toPaletteIndexValue) & 0x7;

                        backgroundEditor.SetTileAt(x, y, tile);
                    }
                }
            // The form is marked changed whether or not any tile matched.
            SetChangesMade();
            replace.Dispose();
        }

        /// <summary>
        /// Opens the shared context menu at the mouse position; its items reuse the Edit menu
        /// handlers.
        /// </summary>
        private void backgroundEditor_SelectedTilesContextMenuShow(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(Cursor.Position);
        }

        /// <summary>
        /// Packs the 64×64 background into 0x2000 bytes of little-endian entries laid out as four
        /// 32×32 screens: top-left at entry 0, top-right at 0x400, bottom-left at 0x800,
        /// bottom-right at 0xC00. Example: cell (40, 35) maps to 8 | 0x400 | 0x60 | 0x800 = 0xC68,
        /// which is byte 0x18D0. It also reports whether any index is 0x200 or higher, and the
        /// first such cell in row order.
        /// </summary>
        byte[] ConvertTilemapToData(out bool tileIndexTooHigh, out Point tooHighTilePoint)
        {
            byte[] output = new byte[0x2000];
            
            tileIndexTooHigh = false;
            tooHighTilePoint = new Point(-1, -1);

            int offset = 0;
            for (int y = 0; y < backgroundEditor.TileCountY; y++)
            {
                for (int x = 0; x < backgroundEditor.TileCountX; x++)
                {
                    offset = ((x & 0x1F) | ((x & 0x20) << 5) | ((y & 0x1F) << 5) | ((y & 0x20) << 6));

                    // The cast expects every cell to hold a Tile, which ReplaceNullTiles provides
                    // before Save calls this.
                    Tile tile = (Tile)backgroundEditor.GetTileAt(x, y);
                    UInt16 yFlip = (UInt16)(tile.FlipY.ToInt32() << 15);
                    UInt16 xFlip = (UInt16)(tile.FlipX.ToInt32() << 14);
                    UInt16 priority = (UInt16)(tile.Priority.ToInt32() << 13);
                    UInt16 palette = (UInt16)((tile.PaletteIndex & 0x7) << 10);
                    UInt16 tileIndex = (UInt16)(tile.TileIndex & 0x3FF);

                    UInt16 data = (UInt16)(yFlip | xFlip | priority | palette | tileIndex);

                    if (tileIndex >= 0x200)
                    {
                        if (tooHighTilePoint.X == -1)
                            tooHighTilePoint = new Point(x, y);
                        tileIndexTooHigh = true;
                    }

                    output[offset * 2] = (byte)(data & 0xFF);
                    output[offset * 2 + 1] = (byte)((data >> 8) & 0xFF);
                }
            }     
            return output;
        }

        /// <summary>
        /// Copies one eighth of allIndexedGraphics, that is one graphics slot; index 2 of a
        /// 0x4000-byte buffer gives bytes 0x1000–0x17FF.
        /// </summary>
        byte[] GetChrData(int index)
        {
            int chrSize = allIndexedGraphics.Length / 8;
            byte[] output = new byte[chrSize];
            int offset = index * chrSize;
            for (int i = 0; i < chrSize; i++)
                output[i] = allIndexedGraphics[offset + i];
            return output;
        }

        /// <summary>
        /// Image numbers start at 1: image n uses tilemap file entries 2(n−1) and 2(n−1)+1 and VRAM
        /// start entry n−1, so n = 3 uses entries 4 and 5 and VRAM entry 2. Image 0, an index past
        /// either table, or any non-integer entry gives an info with all fields null.
        /// </summary>
        BackgroundImageInfo GetBackgroundImageInfo(PatchTable layer3TilemapGraphicsFilesTable,
            PatchTable layer3ImageVramStartTable, int index)
        {
            if (index == 0) return new BackgroundImageInfo(); //null
            if (index > layer3TilemapGraphicsFilesTable.Count * 2) return new BackgroundImageInfo(); //must point to valid data pointers
            if (index > layer3ImageVramStartTable.Count) return new BackgroundImageInfo(); //must point to valid vram start
            if (!layer3TilemapGraphicsFilesTable.At((index - 1) * 2).IsInteger()) return new BackgroundImageInfo();
            if (!layer3TilemapGraphicsFilesTable.At((index - 1) * 2 + 1).IsInteger()) return new BackgroundImageInfo();
            if (!layer3ImageVramStartTable.At(index - 1).IsInteger()) return new BackgroundImageInfo();
            return new BackgroundImageInfo(layer3TilemapGraphicsFilesTable.GetIntegerAt((index - 1) * 2),
                layer3TilemapGraphicsFilesTable.GetIntegerAt((index - 1) * 2 + 1), layer3ImageVramStartTable.GetIntegerAt(index - 1));
        }

        /// <summary>
        /// Resolves each level's image entry to its info; levels whose entry is not an integer are
        /// left as null in the array.
        /// </summary>
        BackgroundImageInfo[] GetAllLevelBackgroundImageInfo(PatchTable layer3ImagesTable, PatchTable layer3TilemapGraphicsFilesTable,
            PatchTable layer3ImageVramStartTable)
        {
            BackgroundImageInfo[] infos = new BackgroundImageInfo[layer3ImagesTable.Count];
            for (int i = 0; i < infos.Length; i++)
            {
                PatchTableEntry levelEntry = layer3ImagesTable.At(i);
                if (levelEntry.IsInteger())
                {
                    infos[i] = GetBackgroundImageInfo(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable,
                        levelEntry.IntegerValue.BitsToInt32());
                }
            }
            return infos;
        }

        /// <summary>
        /// Lists images 0 up to the number both tables can describe, min(file entries / 2, VRAM
        /// entries) + 1 in all. Example: 10 file entries and 4 VRAM entries give 5 infos, images
        /// 0–4, where image 0 is always empty.
        /// </summary>
        BackgroundImageInfo[] GetAllBackgroundImageInfo(PatchTable layer3TilemapGraphicsFilesTable,
            PatchTable layer3ImageVramStartTable)
        {
            int bgCount = Math.Min(layer3TilemapGraphicsFilesTable.Count / 2, layer3ImageVramStartTable.Count) + 1;
            BackgroundImageInfo[] infos = new BackgroundImageInfo[bgCount];
            for (int i = 0; i < bgCount; i++)
            {
                infos[i] = GetBackgroundImageInfo(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable, i);
            }
            return infos;
        }

        /// <summary>
        /// Frees images that no level refers to. An image stays in use if any of the first 512
        /// Layer3Images entries holds its number. For each unused image, its two tilemap files are
        /// deleted from the ExGraphics folder unless another image pair names the same file number.
        /// Its pair is then reset to 127/127, which IsFree counts as free for reuse.
        /// </summary>
        void ClearOutUnusedBackgroundImages(PatchTable layer3ImagesTable, PatchTable layer3TilemapGraphicsFilesTable, PatchTable layer3ImageVramStartTable)
        {
            //First, find all background images in the ROM:
            BackgroundImageInfo[] infos = GetAllBackgroundImageInfo(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);
            //Remove any graphics that aren't shown by the 512 entries:
            bool[] used = new bool[infos.Length];
            
            // Level entries that are not integers, or that name images beyond the list, mark
            // nothing.
            for (int i = 1; i < infos.Length; i++)
            {
                for (int j = 0; j < 512; j++)
                {
                    PatchTableEntry entry = layer3ImagesTable.At(j);
                    if (entry.IsInteger())
                    {
                        int index = entry.IntegerValue.BitsToInt32();//index through table.
                        if (index < used.Length)
                            used[index] = true;
                    }
                }
            }
            
            for(int i=1; i<infos.Length; i++)
            {
                if (!used[i])
                {
                    //Before removing this background, however, check if its tilemap shares 
                    //an ExGFX file with another background.  If so, we should leave its file
                    //in place--leaving an unused file won't do anything.
                    string tilemapFile1;
                    // A missing file number reads as 0 through GetValueOrDefault.
                    if (TilemapGraphicsOnlyUsedByOneSlot(layer3TilemapGraphicsFilesTable, infos[i].graphicsFile1.GetValueOrDefault(), i))
                    {
                        tilemapFile1 = Path.Combine(romDirectory, "ExGraphics", "ExGFX" +
                            layer3TilemapGraphicsFilesTable.GetIntegerAt((i - 1) * 2).ToString("X") + ".bin");
                        if (File.Exists(tilemapFile1))
                            File.Delete(tilemapFile1);
                    }
                    string tilemapFile2;
                    if (TilemapGraphicsOnlyUsedByOneSlot(layer3TilemapGraphicsFilesTable, infos[i].graphicsFile2.GetValueOrDefault(), i))
                    {
                        tilemapFile2 = Path.Combine(romDirectory, "ExGraphics", "ExGFX" +
                            layer3TilemapGraphicsFilesTable.GetIntegerAt((i - 1) * 2 + 1).ToString("X") + ".bin");
                        if (File.Exists(tilemapFile2))
                            File.Delete(tilemapFile2);
                    }

                    if (i > 0)
                    {
                        layer3TilemapGraphicsFilesTable.SetHexadecimalAt((i - 1) * 2, 127);
                        layer3TilemapGraphicsFilesTable.SetHexadecimalAt((i - 1) * 2 + 1, 127);
                    }
                }
            }
        }

        /// <summary>
        /// Pair i belongs to image i + 1, so the skipped image is compared against i + 1. The
        /// method returns false as soon as any other pair names the file in either position.
        /// </summary>
        bool TilemapGraphicsOnlyUsedByOneSlot(PatchTable layer3TilemapGraphicsFilesTable, int tilemapGraphicsFileIndex, int imageIndexToSkip)
        {
            //Returns true if this tilemap graphics ptr is only used by this image.
            //Skips this image index (beacuse if another level is using it, the
            //image won't be deleted; in that case, we still want the ROM to use it).
            //so the only image that's using it is image number imageIndex.
            for (int i = 0; i < layer3TilemapGraphicsFilesTable.Count/2; i++)
            {
                if (i + 1 != imageIndexToSkip && layer3TilemapGraphicsFilesTable.GetIntegerAt(i * 2) == tilemapGraphicsFileIndex)
                    return false;
                if (i + 1 != imageIndexToSkip && layer3TilemapGraphicsFilesTable.GetIntegerAt(i * 2 + 1) == tilemapGraphicsFileIndex)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first image whose two file numbers and VRAM start all equal the new
        /// background's, or -1. Image 0 has null fields and so never equals a fully set background.
        /// </summary>
        int FindMatchingBackgroundImage(PatchTable layer3TilemapGraphicsFilesTable, PatchTable layer3ImageVramStartTable,
            BackgroundImageInfo newBackground)
        {
            BackgroundImageInfo[] infos = GetAllBackgroundImageInfo(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].graphicsFile1 == newBackground.graphicsFile1 &&
                    infos[i].graphicsFile2 == newBackground.graphicsFile2 &&
                    infos[i].vramStart == newBackground.vramStart)
                {
                    return i;
                }
            }
            return -1; //Fail.
        }

        /// <summary>
        /// Returns the first image from 1 upwards that IsFree and that none of the first 512 levels
        /// names. If none qualifies, both tables grow by one image with VRAM start 0x5000 and file
        /// pair 127/127. The new row's comment is labelled with its image number, and the search
        /// runs again so it can return that free image.
        /// </summary>
        int FindEmptyBackgroundImageSlot(PatchTable layer3ImagesTable, PatchTable layer3TilemapGraphicsFilesTable, PatchTable layer3ImageVramStartTable)
        {
            //Note: Index 0 is always null.
            BackgroundImageInfo[] infos = GetAllBackgroundImageInfo(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);
            for (int i = 1; i < infos.Length; i++)
            {
                //If the background is free, make sure no level uses it, then use that background:
                if (infos[i].IsFree())
                {
                    bool freeToUse = true;
                    for (int j = 0; j < 512; j++)
                    {
                        if (layer3ImagesTable.GetIntegerAt(j) == i)
                        {
                            freeToUse = false;
                            break;
                        }
                    }
                    if (freeToUse)
                        return i;
                }
            }
            //If there isn't a free background, allocate a new background using the patch's code:
            int count = Math.Min(layer3ImageVramStartTable.Count, layer3TilemapGraphicsFilesTable.Count);
            layer3ImageVramStartTable.Resize(count + 1, 0x5000, 2, 8);
            layer3TilemapGraphicsFilesTable.Resize(count * 2 + 2, 127, 2, 2);

            //Update hexadecimal comments:
            PatchTableRow lastRowTilemapTable = layer3TilemapGraphicsFilesTable.GetRowContainingIndex(layer3TilemapGraphicsFilesTable.Count - 1);
            // The label is the new image number in two hex digits; with 12 entries after resizing
            // it reads " image 06".
            lastRowTilemapTable.CommentString = " image " + (layer3TilemapGraphicsFilesTable.Count / 2).ToString("X2");
            lastRowTilemapTable.PreCommentSpaceString = "\t\t\t\t";
            layer3TilemapGraphicsFilesTable.SetRowContainingIndex(layer3TilemapGraphicsFilesTable.Count - 1, lastRowTilemapTable);
            return FindEmptyBackgroundImageSlot(layer3ImagesTable, layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);
        }

        /// <summary>
        /// Reuses an identical existing image when there is one. Otherwise it fills a free or new
        /// image n with the two file numbers at entries 2n−2 and 2n−1 and labels the row with the
        /// image and this level; n = 3 fills entries 4 and 5. Either way, the level's Layer3Images
        /// entry is pointed at the image.
        /// </summary>
        void FindAndInsertBackgroundImage(PatchTable layer3ImagesTable, PatchTable layer3TilemapGraphicsFilesTable,
            PatchTable layer3ImageVramStartTable, BackgroundImageInfo newBackground)
        {
            int bgIndex = FindMatchingBackgroundImage(layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable, newBackground);
            if (bgIndex == -1)
            {
                bgIndex = FindEmptyBackgroundImageSlot(layer3ImagesTable, layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);
                //Insert data into tables:
                layer3TilemapGraphicsFilesTable.SetHexadecimalAt(bgIndex * 2 - 2, newBackground.graphicsFile1.Value);
                layer3TilemapGraphicsFilesTable.SetHexadecimalAt(bgIndex * 2 - 1, newBackground.graphicsFile2.Value);
                
                //Update hexadecimal comments:
                PatchTableRow lastRowTilemapTable = layer3TilemapGraphicsFilesTable.GetRowContainingIndex(bgIndex * 2 - 1);
                lastRowTilemapTable.CommentString = " image " + bgIndex.ToString("X2") +
                    " - used by at least level " + level.ToString("X");
                lastRowTilemapTable.PreCommentSpaceString = "\t\t\t\t";
                layer3TilemapGraphicsFilesTable.SetRowContainingIndex(bgIndex * 2 - 1, lastRowTilemapTable);
            }
            layer3ImagesTable.SetHexadecimalAt(level, bgIndex);
        }

        /// <summary>
        /// Saves the background to files, patch tables and the ROM, stopping with a message at the
        /// first problem. The problems are a palette the user declines to store, tile indexes of
        /// 0x200 or higher, and graphics slots that match no existing file. Each tilemap half
        /// reuses a graphics file with identical data, or takes an unused file number and is
        /// written to ExGraphics. The tables, patch file and graphics list are then saved, and the
        /// patches are assembled into the ROM data.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Floats need to be resolved before we do anything.
            Rom rom = new Rom(romPath);

            // Empty cells are filled first because ConvertTilemapToData reads every cell as a
            // Tile.
            ReplaceNullTiles();

            if (!savedImportedPalette)
            {
                if (MessageBox.Show("Before saving, you should go to Edit → Manage Palette to edit your level's palette to match your background.  " +
                    "If you don't do this, the palette to your layer 3 background will be lost and overwritten with your level's palette.  Are you sure you want to continue without saving your palette?",
                    "Layer 3 Background Editor", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            
            //First, check if the tile index is too high:
            bool tileIndexTooHigh;
            Point tooHighTilePoint;
            byte[] tiles = ConvertTilemapToData(out tileIndexTooHigh, out tooHighTilePoint);
            
            // Each half is 0x1000 bytes: the top two 32×32 screens, then the bottom two, following
            // ConvertTilemapToData's layout.
            byte[] tilesTop = new byte[tiles.Length/2];
            byte[] tilesBottom = new byte[tiles.Length / 2];

            //ZSNES maps layer 3 as 64x64 (it's a bit shifted over, but the important thing is that it fits)
            //This means that only the left halves show up.
            //Instead of wrapping around the tilemap on the right, it appears to bleed into the top/bottom row.
            //This means that the tilemap has to be split in half (seems like a waste...).

            Array.Copy(tiles, 0, tilesTop, 0, tilesTop.Length);
            Array.Copy(tiles, tilesTop.Length, tilesBottom, 0, tilesBottom.Length);

            if (tileIndexTooHigh)
            {
                MessageBox.Show("This background uses tiles from the right half of the tile selector. Graphics from that side "+
                    "do not fit into VRAM, so if used they will be appear corrupted! Please use the replace function " +
                    "and/or Graphics Manager to move any tiles and graphics to the left side of the tile selector.\n\n" +
                    "If you're not sure where these tiles are, look around (0x" + tooHighTilePoint.X.ToString("X3") + 
                    ", 0x" + tooHighTilePoint.Y.ToString("X3") + ")");
                return;
            }

            // The four real graphics slots are matched by content against the ROM's graphics
            // files; the gfxSlot fields are not used for this.
            byte[] gfx0 = GetChrData(0);
            byte[] gfx1 = GetChrData(1);
            byte[] gfx2 = GetChrData(2);
            byte[] gfx3 = GetChrData(3);

            
            GraphicsFileInfoList fileList = new GraphicsFileInfoList(rom);
            int gfx0Slot = fileList.GetMatchingGraphicsSlot(gfx0);
            int gfx1Slot = fileList.GetMatchingGraphicsSlot(gfx1);
            int gfx2Slot = fileList.GetMatchingGraphicsSlot(gfx2);
            int gfx3Slot = fileList.GetMatchingGraphicsSlot(gfx3);

            

            if (gfx0Slot == -1 || gfx1Slot == -1 || gfx2Slot == -1 || gfx3Slot == -1)
            {
                MessageBox.Show("There are currently imported graphics that haven't been inserted into ExGFX files yet.  Go to Edit → Manage GFX to fix this, then try saving again.\n\n" +
                    "Hint: In the Manage GFX window, click on the buttons with red backgrounds and then select " +
                    "\"Choose a slot for me\" for the graphics you want to use, and select \"Use normal SMW GFX\" for the ones you don't. " +
                    "This will do pretty much all the work for you.", "Layer 3 Background Editor",
                    MessageBoxButtons.OK);
                return;
            }
            //Next, get the tilemap might already exist:
            int mapGfxSlot = fileList.GetMatchingGraphicsSlot(tilesTop);
            // A new file number is taken only when no existing file holds identical data. The new
            // entry is named after this level and flagged before the list is written out later.
            if(mapGfxSlot==-1)
            {
                mapGfxSlot = fileList.GetUnusedGraphicsSlot();
                fileList.SetBitmapAt(mapGfxSlot, tilesTop);
                fileList.Info[mapGfxSlot].Straggler = true;
                fileList.Info[mapGfxSlot].Unused = false;
                fileList.Info[mapGfxSlot].DataSlot = true;
                fileList.Info[mapGfxSlot].Name = "Level " + level.ToString("X3") + "'s L3 BG tilemap (first half)";
                File.WriteAllBytes(Path.Combine(romDirectory, "ExGraphics", "ExGFX" + mapGfxSlot.ToString("X") + ".bin"), tilesTop);
            }

            

            int mapGfxSlot2 = fileList.GetMatchingGraphicsSlot(tilesBottom);
            if (mapGfxSlot2 == -1)
            {
                mapGfxSlot2 = fileList.GetUnusedGraphicsSlot();
                fileList.SetBitmapAt(mapGfxSlot2, tilesBottom);
                fileList.Info[mapGfxSlot2].Straggler = true;
                fileList.Info[mapGfxSlot2].Unused = false;
                fileList.Info[mapGfxSlot2].DataSlot = true;
                fileList.Info[mapGfxSlot2].Name = "Level " + level.ToString("X3") + "'s L3 BG tilemap (second half)";
                File.WriteAllBytes(Path.Combine(romDirectory, "ExGraphics", "ExGFX" + mapGfxSlot2.ToString("X") + ".bin"), tilesBottom);
            }

            

            //Now that these have been inserted, insert the level.
            string layerDataPath = Path.Combine(getLayer3PatchPath(), "layer3data.asm");
            Patch layerDataPatch = new Patch(layerDataPath);
            PatchTable layer3ImagesTable = layerDataPatch.GetTable("Layer3Images");
            PatchTable layer3TilemapGraphicsFilesTable = layerDataPatch.GetTable("L3TilemapGFXFiles");
            PatchTable layer3ImageVramStartTable = layerDataPatch.GetTable("L3ImageVRAMStart");

            PatchTable fileTable = layerDataPatch.GetTable("Layer3ExGFX");
            PatchTable fileTable2 = layerDataPatch.GetTable("Layer3ExGFX2");
            PatchTable fileTable3 = layerDataPatch.GetTable("Layer3ExGFX3");
            PatchTable fileTable4 = layerDataPatch.GetTable("Layer3ExGFX4");

            fileTable.SetHexadecimalAt(level, gfx0Slot);
            fileTable2.SetHexadecimalAt(level, gfx1Slot);
            fileTable3.SetHexadecimalAt(level, gfx2Slot);
            fileTable4.SetHexadecimalAt(level, gfx3Slot);
            // The level's image entry is cleared before unused images are freed, so its old image
            // is released unless another level still uses it.
            layer3ImagesTable.SetHexadecimalAt(level, 0);
            //The "Tilemap GFX to use" table in layer3data.asm is pairs of words that point to each ExGFX file.  Thus, we only need
            //to have access to the ExGFX to use, and we can set its pointers.

            //Now, remove unused backgrounds, and create/search for the option we want to replace
            //If the background exists already, we use the same background index.  Otherwise,
            //we create a new one in an unused background slot, or at the end of all background slots.

            ClearOutUnusedBackgroundImages(layer3ImagesTable, layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable);

            // The image is described by the two tilemap file numbers and VRAM start 0x5000, the
            // same default a newly created image row gets.
            BackgroundImageInfo info = new BackgroundImageInfo(mapGfxSlot, mapGfxSlot2, 0x5000);
            FindAndInsertBackgroundImage(layer3ImagesTable, layer3TilemapGraphicsFilesTable, layer3ImageVramStartTable, info);


            //Insert the ExGFX fies directly:
            if (fileList.GetBitmapAt(mapGfxSlot) != null)
                File.WriteAllBytes(Path.Combine(romDirectory, "ExGraphics", "ExGFX" + mapGfxSlot.ToString("X") + ".bin"), fileList.GetBitmapAt(mapGfxSlot));

            // Both tilemap files are written again from the list, which also covers halves that
            // matched an existing file and were not written above.
            if (fileList.GetBitmapAt(mapGfxSlot2) != null)
                File.WriteAllBytes(Path.Combine(romDirectory, "ExGraphics", "ExGFX" + mapGfxSlot2.ToString("X") + ".bin"), fileList.GetBitmapAt(mapGfxSlot2));

            // All seven edited tables are copied back into the patch text before a single Save.
            layerDataPatch.ReplaceTable(layer3ImagesTable);
            layerDataPatch.ReplaceTable(layer3TilemapGraphicsFilesTable);
            layerDataPatch.ReplaceTable(layer3ImageVramStartTable);
            layerDataPatch.ReplaceTable(fileTable);
            layerDataPatch.ReplaceTable(fileTable2);
            layerDataPatch.ReplaceTable(fileTable3);
            layerDataPatch.ReplaceTable(fileTable4);
            layerDataPatch.Save();

            fileList.WriteXml(romDirectory, romPath);

            //Insert the patch into the ROM.  We must do at this after saving fileTable and a shared GFX page,
            //because some of the works are counting on it.
            AsarAssembler patcher = new AsarAssembler();
            Patch patchData = new Patch();
            patchData.Open(Path.Combine(getLayer3PatchPath(), "layer3hack.asm"));

            // When assembly fails, the errors go to layer3hackerrors.log in the ROM folder and the
            // form closes before rom.Close() is reached.
            if(!patcher.PatchToRom(patchData,rom.data))
            {
                MessageBox.Show("There was an error patching the Layer 3 Customizer patch for some reason...? Your ROM has not been modified. Your backgrounds and stuff are safe, they just won't show up until this is fixed. Check layer3hackerrors.log for more information.");
                printAsarErrors(patcher.Errors, Path.Combine(romDirectory, "layer3hackerrors.log"));
                Close();
                return;
            }
            // The status bar patch is assembled only when it parsed fully and neither the SA-1
            // check nor the freespace check disabled it.
            if (spriteStatusBarAvailable && !noPatchSpriteStatusBar)
            {
                Patch ssbData = new Patch();
                ssbData.Open(Path.Combine(getLayer3PatchPath(), "ssb.asm"));

                if (!patcher.PatchToRom(ssbData, rom.data))
                {
                    MessageBox.Show("There was an error patching the Sprite Status Bar patch for some reason...? Your ROM has not been modified. Your backgrounds and stuff are safe, they just might look a bit off until this is fixed. Check ssberrors.log for more information.");
                    printAsarErrors(patcher.Errors, Path.Combine(romDirectory, "ssberrors.log"));
                    this.Close();
                    return;
                }
            }


            // Only after both patches assemble is the ROM closed and the dirty flag cleared.
            rom.Close();
            ClearChangesMade();
            MessageBox.Show("Background saved successfully! Please insert your ExGFX now (click on the Yellow poison mushroom in Lunar Magic's main window) to complete the process.", "Layer 3 Background Editor");
            if (sender != this) //saveBackgroundToLevel() keeps the window open for the next level
                this.Close();
        }

        /// <summary>
        /// Writes one line per assembler error, replacing any earlier log at that path.
        /// </summary>
        void printAsarErrors(Assembler.ErrorData[] errorData, string path)
        {
            string output = "";
            foreach (Assembler.ErrorData error in errorData)
            output += error.fullErrorData + "\n";
            File.WriteAllText(path, output);
        }

        /// <summary>
        /// Brings the four slot numbers in line with the graphics buffer. Slots whose data is all
        /// zero become 127. With autoNormalize on, slots holding 0x28–0x2B become their own slot's
        /// number (slot 2 holding 0x28 becomes 0x2A) and their data is reloaded. Any slot still at
        /// -1 gets the first file number from 0 to 0xFFF whose data is identical. Manage and Swap
        /// call this around their dialogs.
        /// </summary>
        void UpdateGfxSlots(GraphicsFileInfoList fileList)
        {
            //Check if the level consists of "empty" (i.e. only graphics on 127/127), if so, set it
            //to 127/127.  If any level consists of normal graphics, set it to normal graphics (i.e.
            //Change 40-43 to 40 and so on).
            //Check if any indices have been invalidated:
            Rom rom = new Rom(romPath);
            byte[] gfx0 = GetChrData(0);
            byte[] gfx1 = GetChrData(1);
            byte[] gfx2 = GetChrData(2);
            byte[] gfx3 = GetChrData(3);

            //First things first, check if the data is empty.  Empty data would cause infinite loops
            //in the Manage Graphics window, so we need to catch it here:
            {
                bool gfxEmpty0 = true;
                bool gfxEmpty1 = true;
                bool gfxEmpty2 = true;
                bool gfxEmpty3 = true;

                for(int i=0; i<gfx0.Length; i++)
                    if (gfx0[i] != 0)
                    {
                        gfxEmpty0 = false;
                        break;
                    }

                for (int i = 0; i < gfx1.Length; i++)
                    if (gfx1[i] != 0)
                    {
                        gfxEmpty1 = false;
                        break;
                    }

                for (int i = 0; i < gfx2.Length; i++)
                    if (gfx2[i] != 0)
                    {
                        gfxEmpty2 = false;
                        break;
                    }

                for (int i = 0; i < gfx3.Length; i++)
                    if (gfx3[i] != 0)
                    {
                        gfxEmpty3 = false;
                        break;
                    }

                if (gfxEmpty0)
                    gfxSlot0 = 127;
                if (gfxEmpty1)
                    gfxSlot1 = 127;
                if (gfxEmpty2)
                    gfxSlot2 = 127;
                if (gfxEmpty3)
                    gfxSlot3 = 127;
            }

            if (autoNormalize)
            {
                bool gfxFileSearched = false;
                
                if (gfxSlot0 >= 0x28 && gfxSlot0 <= 0x2B)
                {
                    gfxSlot0 = 0x28;
                    gfxFileSearched = true;
                }
                if (gfxSlot1 >= 0x28 && gfxSlot1 <= 0x2B)
                {
                    gfxSlot1 = 0x29;
                    gfxFileSearched = true;
                }
                if (gfxSlot2 >= 0x28 && gfxSlot2 <= 0x2B)
                {
                    gfxSlot2 = 0x2A;
                    gfxFileSearched = true;
                }
                if (gfxSlot3 >= 0x28 && gfxSlot3 <= 0x2B)
                {
                    gfxSlot3 = 0x2B;
                    gfxFileSearched = true;
                }

                if (gfxFileSearched)
                {
                    UpdateGfxData(fileList);
                }
            }

            // The content search uses a list freshly read from the ROM rather than the fileList
            // passed in.
            GraphicsFileInfoList fileListBackup = new GraphicsFileInfoList(rom);

            for (int i = 0; i < 0x1000; i++)
            {
                byte[] backup = fileListBackup.GetBitmapAt(i);
                if (gfxSlot0 == -1 && ExtensionStuff.Compare(gfx0, backup))
                    gfxSlot0 = i;
                if (gfxSlot1 == -1 && ExtensionStuff.Compare(gfx1, backup))
                    gfxSlot1 = i;
                if (gfxSlot2 == -1 && ExtensionStuff.Compare(gfx2, backup))
                    gfxSlot2 = i;
                if (gfxSlot3 == -1 && ExtensionStuff.Compare(gfx3, backup))
                    gfxSlot3 = i;
                if (gfxSlot0 != -1 && gfxSlot1 != -1 && gfxSlot2 != -1 && gfxSlot3 != -1)
                    break;
            }
        }

        /// <summary>
        /// Loads each slot's file data into its 0x800-byte region of allIndexedGraphics. Slots that
        /// are -1 or 127 are skipped, so imported or empty graphics stay as they are. Both editors
        /// are then set to redraw everything.
        /// </summary>
        void UpdateGfxData(GraphicsFileInfoList fileList)
        {
            int chrSize = allIndexedGraphics.Length / 8;
            if(gfxSlot0!=-1 && gfxSlot0 != 127)
            Array.Copy(fileList.GetBitmapAt(gfxSlot0), 0, allIndexedGraphics, 0, chrSize);
            if (gfxSlot1 != -1 && gfxSlot1 != 127)
                Array.Copy(fileList.GetBitmapAt(gfxSlot1), 0, allIndexedGraphics, chrSize, chrSize);
            if (gfxSlot2 != -1 && gfxSlot2 != 127)
                Array.Copy(fileList.GetBitmapAt(gfxSlot2), 0, allIndexedGraphics, chrSize * 2, chrSize);
            if (gfxSlot3 != -1 && gfxSlot3 != 127)
                Array.Copy(fileList.GetBitmapAt(gfxSlot3), 0, allIndexedGraphics, chrSize * 3, chrSize);

            this.backgroundEditor.SetToFullRefresh();
            this.tileSelector.SetToFullRefresh();
        }

        /// <summary>
        /// Opens the graphics selector in Manage mode with the current slot numbers and data. It
        /// then takes back the four chosen file numbers and copies each file's data into its slot,
        /// where 127 becomes 0x800 zero bytes and -1 leaves the slot alone. Finally the slot
        /// numbers and the data are synced again.
        /// </summary>
        private void manageGraphicsFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Graphics manager:
            Rom rom = new Rom(romPath);


            GraphicsFileInfoList fileList = new GraphicsFileInfoList(rom);

            UpdateGfxSlots(fileList);

            GraphicsSelector g = new GraphicsSelector(fileList, rom, this.palette, romDirectory, romPath,
                this.level, gfxSlot0, gfxSlot1, gfxSlot2, gfxSlot3, GetChrData(0), GetChrData(1), GetChrData(2), GetChrData(3), GraphicsSelector.Mode.Manage);
            g.TopMost = true;
            g.StartPosition = FormStartPosition.CenterParent;
            g.ShowDialog();

            this.SetChangesMade();

            //Again, this class is setup to show the 4 GFX as if there were only one GFX file, so
            //a little bit of remapping is required to get the UI to work again:
            gfxSlot0 = g.fileIndex1;
            gfxSlot1 = g.fileIndex2;
            gfxSlot2 = g.fileIndex3;
            gfxSlot3 = g.fileIndex4;

            int[] newSlots = new int[] { gfxSlot0, gfxSlot1, gfxSlot2, gfxSlot3 };
            for(int i=0; i<4; i++)
            {
                if(newSlots[i]!=-1)
                {
                    byte[] gfxContents = fileList.GetBitmapAt(newSlots[i]);
                    if (newSlots[i] == 127)
                        gfxContents = new byte[0x800];
                    Array.Copy(gfxContents, 0, allIndexedGraphics, i * (allIndexedGraphics.Length / 8), gfxContents.Length);
                }
            }

            UpdateGfxSlots(fileList);
            UpdateGfxData(fileList);
            g.Dispose();
        }

        /// <summary>
        /// Exchanges two graphics slots without changing how the background looks. The slots' file
        /// numbers are swapped and their data reloaded, and every background tile pointing into one
        /// slot moves to the same tile in the other. Example: swapping slots 0 and 2 exchanges
        /// indexes 0x000–0x07F with 0x100–0x17F, so 0x005 becomes 0x105. Swapping is refused while
        /// any slot has no file number.
        /// </summary>
        private void swapGraphicsFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Similar to the Manage Graphics System, this does the same thing, except it allows swapping slots instead:
            Rom rom = new Rom(romPath);
            GraphicsFileInfoList fileList = new GraphicsFileInfoList(rom);

            UpdateGfxSlots(fileList);

            //Enumerate the slots.  If any currently have invalid slots, don't let the user swap:
            if (gfxSlot0 == -1 || gfxSlot1 == -1 || gfxSlot2 == -1 || gfxSlot3 == -1)
            {
                MessageBox.Show("You have imported graphics that haven't been inserted into ExGFX files yet.  Go to Edit → Manage GFX to fix this, then try swapping again.\n\n" +
                    "In the Manage GFX window, click on the buttons with red backgrounds and then select " +
                    "\"Choose a slot for me\" for the graphics you want to use, and select \"Use normal SMW GFX\" for the ones you don't. " +
                    "This will do pretty much all the work for you.", "Layer 3 Background Editor",
                    MessageBoxButtons.OK);
                return;
            }

            GraphicsSelector g = new GraphicsSelector(fileList, rom, this.palette, romDirectory, romPath, this.level, gfxSlot0, gfxSlot1, gfxSlot2, gfxSlot3, GetChrData(0), GetChrData(1), GetChrData(2), GetChrData(3), GraphicsSelector.Mode.Swap);
            g.TopMost = true;
            g.StartPosition = FormStartPosition.CenterParent;
            g.ShowDialog();

            if (g.DialogResult == DialogResult.Cancel)  //rejected/canceled... so the user quit or something?
                return;
            SetChangesMade();
            int slot1FirstTile = g.swapSlot1 * 0x80;
            int slot2FirstTile = g.swapSlot2 * 0x80;
            if (g.swapSlot1 == 0)
                gfxSlot0 = g.swapFile2;
            if (g.swapSlot1 == 1)
                gfxSlot1 = g.swapFile2;
            if (g.swapSlot1 == 2)
                gfxSlot2 = g.swapFile2;
            if (g.swapSlot1 == 3)
                gfxSlot3 = g.swapFile2;
            if (g.swapSlot2 == 0)
                gfxSlot0 = g.swapFile1;
            if (g.swapSlot2 == 1)
                gfxSlot1 = g.swapFile1;
            if (g.swapSlot2 == 2)
                gfxSlot2 = g.swapFile1;
            if (g.swapSlot2 == 3)
                gfxSlot3 = g.swapFile1;

            UpdateGfxData(fileList);
            UpdateGfxSlots(fileList);

            // Marks cells already changed, so each cell is rewritten at most once across the 0x80
            // passes.
            bool[,] swapped = new bool[backgroundEditor.TileCountX, backgroundEditor.TileCountY];

            for (int i = 0; i < 0x80; i++)
            {
                int swapTile1 = slot1FirstTile + i;
                int swapTile2 = slot2FirstTile + i;

                for (int y = 0; y < backgroundEditor.TileCountY; y++)
                {
                    for (int x = 0; x < backgroundEditor.TileCountX; x++)
                    {
                        if (!swapped[x, y])
                        {
                            Tile t = (Tile)backgroundEditor.GetTileAt(x, y);
                            if (t.TileIndex == swapTile1)
                            {
                                t.TileIndex = swapTile2;
                                swapped[x, y] = true;
                            }
                            else if (t.TileIndex == swapTile2)
                            {
                                t.TileIndex = swapTile1;
                                swapped[x, y] = true;
                            }
                        }
                    }
                }
            }
            backgroundEditor.Refresh();
            tileSelector.Refresh();
            g.Dispose();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Undo runs only when the editor reports something to undo.
            if (backgroundEditor.CanUndo())
                backgroundEditor.Undo();
        }

        /// <summary>
        /// Every undoable edit in the background marks the form dirty.
        /// </summary>
        private void backgroundEditor_UndoableActionOccurred(object sender, EventArgs e)
        {
            SetChangesMade();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void quickStartGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide opens modeless, so it can stay open while editing.
            new QuickStartGuideForm().Show();
        }

        /// <summary>
        /// Copies another level's background into the editor, reading that level's palette and
        /// tables from the ROM. level itself is unchanged, so a later Save writes to the level
        /// being edited.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            SelectBackgroundFromROMForm selectForm = new SelectBackgroundFromROMForm();
            selectForm.ShowDialog();
            if (selectForm.DialogResult == DialogResult.Cancel)
                return;

            Rom rom = new Rom(this.romPath);
            palette = rom.GetLevel(selectForm.level).GetPalette();
            this.loadBackgroundFromROM(rom, selectForm.level);
            if (emergencyClose)
            {
                this.Close();
                return;
            }
            this.SetChangesMade();
        }

        /// <summary>
        /// Opens the palette editor with the level's palette from the ROM, the current drawing
        /// palette and which of 16 palette indexes the background uses. On OK the level palette is
        /// set and the ROM closed; if that throws, nothing else changes. On success the new palette
        /// becomes the drawing palette, Save stops warning about it, and both controls rebind their
        /// tiles through the UpdatePalette mode.
        /// </summary>
        private void managePaletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rom rom = new Rom(this.romPath);
            bool[] usedPaletteSlots = new bool[0x10];
            //Check background editor for used paletteIndex elements:
            for(int y=0; y<backgroundEditor.TileCountY; y++)
                for(int x = 0; x<backgroundEditor.TileCountX; x++)
                {
                    usedPaletteSlots[((Tile)backgroundEditor.GetTileAt(x, y)).PaletteIndex] = true;
                }
            PaletteEditor pe = new PaletteEditor(rom.GetLevel(level).GetPalette(), this.palette, usedPaletteSlots);
            pe.ShowDialog();
            if (pe.DialogResult == DialogResult.Cancel)
            {
                rom.Dispose();
                pe.Dispose();
                return;
            }
            rom.GetLevel(level).SetPalette(pe.levelPalette);
            try
            {
                rom.Close();
                SetChangesMade();
                palette = pe.levelPalette;
                savedImportedPalette = true;
                backgroundTileUpdateType = BackgroundTileUpdateType.UpdatePalette;
                tileSelector.RequestAllTileUpdate();
                backgroundEditor.RequestAllTileUpdate();
                backgroundTileUpdateType = BackgroundTileUpdateType.Unknown;
            }
            catch
            {
                MessageBox.Show("Save was unsuccessful, your palette has not been modified.  Please try again.", "Layer 3 Background Editor");
                return;
            }
            finally
            {
                rom.Dispose();
                pe.Dispose();
            }
        }

        /// <summary>
        /// The palette number is the single character after "palette" in the menu item's name, so
        /// palette5ToolStripMenuItem gives 5. That value is applied to the selected background
        /// tiles through the ChangePaletteIndex mode.
        /// </summary>
        private void paletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String name = ((ToolStripMenuItem)sender).Name;
            const string paletteStr = "palette";

            string paletteText = name.Substring(paletteStr.Length, 1);
            int paletteVal = Convert.ToInt32(paletteText);

            backgroundTileUpdateType = BackgroundTileUpdateType.ChangePaletteIndex;
            newIndexForPaletteChange = paletteVal;
            backgroundEditor.RequestSelectedTileUpdate();
            backgroundTileUpdateType = BackgroundTileUpdateType.Unknown;
        }

        /// <summary>
        /// Every close while changes are unsaved passes through this prompt, including closes from
        /// save errors and WndProc; answering No cancels the close.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(changesMade)
                if (MessageBox.Show("You have unsaved changes!  Quit anyway?","Layer 3 Background Editor",MessageBoxButtons.YesNo)==DialogResult.No)
                {
                    e.Cancel = true;
                }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Application-wide filter that records, per key, whether that key's last message was
        /// key-down or key-up. PreFilterMessage returns false, so every message still reaches its
        /// window. The no-argument IsKeyPressed reflects only the most recent key event of any key.
        /// </summary>
        public class KeyMessageFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x100;
            private const int WM_KEYUP = 0x101;
            private bool m_keyPressed;

            public Dictionary<Keys, bool> KeyTable
            {
                get { return m_keyTable; }
                private set { m_keyTable = value; }
            }
            private Dictionary<Keys, bool> m_keyTable = new Dictionary<Keys, bool>();

            public bool IsKeyPressed() { return m_keyPressed; }

            /// <summary>
            /// A key that was never seen reports false.
            /// </summary>
            public bool IsKeyPressed(Keys k)
            {
                bool value = false;
                if (KeyTable.TryGetValue(k, out value))
                {
                    return value;
                }
                return false;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN)
                {
                    // WParam of a key message carries the virtual-key code, which is cast straight
                    // to Keys, so modifier flags are not part of the entry.
                    KeyTable[(Keys)(int)m.WParam] = true;
                    m_keyPressed = true;
                }
                if (m.Msg == WM_KEYUP)
                {
                    KeyTable[(Keys)(int)m.WParam] = false;
                    m_keyPressed = false;
                }
                return false;
            }
        }

        /// <summary>
        /// Describes one background image: two tilemap file numbers and a VRAM start, each null
        /// when its table entry is missing or not an integer.
        /// </summary>
        private class BackgroundImageInfo
        {
            public int? graphicsFile1;
            public int? graphicsFile2;
            public int? vramStart;

            public BackgroundImageInfo(int file1, int file2, int vramStart)
            {
                this.graphicsFile1 = file1;
                this.graphicsFile2 = file2;
                this.vramStart = vramStart;
            }

            public BackgroundImageInfo()
            {
                this.graphicsFile1 = this.graphicsFile2 = this.vramStart = null;
            }

            /// <summary>
            /// Example output: "T1: 0A1, T2: 0A2, VRAM: $5000".
            /// </summary>
            public override string ToString()
            {
                string output = "T1: ";
                output += graphicsFile1 == null ? "NULL" : graphicsFile1.Value.ToString("X3");
                output += ", T2: ";
                output += graphicsFile2 == null ? "NULL" : graphicsFile2.Value.ToString("X3");
                output += ", VRAM: ";
                output += vramStart == null ? "NULL" : "$" + vramStart.Value.ToString("X4");
                return output;
            }

            /// <summary>
            /// An image is free when any of its fields is null or both tilemap files are 127, the
            /// value ClearOutUnusedBackgroundImages writes to release an image.
            /// </summary>
            public bool IsFree()
            {
                if (graphicsFile1 == null)
                    return true;
                if (graphicsFile2 == null)
                    return true;
                if (vramStart == null)
                    return true;
                if (graphicsFile1.Value == 127 && graphicsFile2.Value == 127)
                    return true;
                return false;
            }
        }
    }
}
