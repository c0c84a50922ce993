/*
 * Shows a preview of each of the four slots' graphics on a button and lets the user either
 * reassign files (Manage) or pick two slots to exchange (Swap). Every handler edits the working
 * file numbers or the selection and then calls UpdateSlots to redraw all four buttons. The caller
 * reads the outcome from the public fields after OK. Cancel leaves them as they came in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VisualGraphicsSelector;
using worldlib;

namespace Layer3BackgroundEditor
{
	//Manage: chooses the graphics file of each of the four layer 3 slots. Swap: picks two slots to exchange.
	//A slot whose graphics are in no file yet (-1) is red.
	public partial class GraphicsSelector : Form
	{
		public enum Mode { Manage, Swap }

		/// <summary>
		/// These start as the slot numbers passed in. Only OK in Manage mode overwrites them.
		/// </summary>
		public int fileIndex1, fileIndex2, fileIndex3, fileIndex4;
		/// <summary>
		/// These are set only by OK in Swap mode. Swap mode never edits fileIndices, so swapFile1
		/// and swapFile2 are the slots' incoming file numbers.
		/// </summary>
		public int swapSlot1, swapSlot2, swapFile1, swapFile2;

		private GraphicsFileInfoList fileList;
		private Palette palette;
		private string romDirectory;
		private string romPath;
		private int level;
		private Mode mode;
		/// <summary>
		/// The working file number per slot. A value of -1 means the slot's graphics exist only in
		/// chrData.
		/// </summary>
		private int[] fileIndices;
		private byte[][] chrData;
		private Button[] slotButtons;
		/// <summary>
		/// This defaults to 0, so Manage mode opens with slot 1 selected. UpdateSlots reads it in
		/// Swap mode too.
		/// </summary>
		private int selectedSlot;
		/// <summary>
		/// Holds at most two slot indices, oldest first.
		/// </summary>
		private List<int> swapSelection = new List<int>();
		//The file number of each line of the file list.
		private List<int> listedFiles = new List<int>();

		public GraphicsSelector(GraphicsFileInfoList fileList, Rom rom, Palette palette, string romDirectory, string romPath, int level,
			int slot0, int slot1, int slot2, int slot3, byte[] chr0, byte[] chr1, byte[] chr2, byte[] chr3, Mode mode)
		{
			InitializeComponent();
			this.fileList = fileList;
			this.palette = palette;
			this.romDirectory = romDirectory;
			this.romPath = romPath;
			this.level = level;
			this.mode = mode;
			this.fileIndices = new int[] { slot0, slot1, slot2, slot3 };
			this.chrData = new byte[][] { chr0, chr1, chr2, chr3 };
			this.slotButtons = new Button[] { slotButton1, slotButton2, slotButton3, slotButton4 };
			this.fileIndex1 = slot0;
			this.fileIndex2 = slot1;
			this.fileIndex3 = slot2;
			this.fileIndex4 = slot3;

			if (mode == Mode.Swap)
			{
				this.filesGroupBox.Visible = false;
				this.helpLabel.Text = "Click the two slots whose graphics files you want to swap.";
				this.Text = "Quick Swap Graphics Files";
			}
			// Scans every file number from 0 to 0xFFF.
			for (int i = 0; i < 0x1000; i++)
			{
				//A layer 3 slot holds 0x800 bytes of 2bpp tiles: only files that fit one are listed.
				if (fileList.GetBitmapAt(i) == null || fileList.GetBitmapAt(i).Length > 0x800 || fileList.Info[i].DataSlot)
					continue;
				this.listedFiles.Add(i);
				this.fileListBox.Items.Add(i.ToString("X3") + ": " + fileList.Info[i].Name);
			}
			UpdateSlots();
		}

		//The first 128 tiles of a file, drawn as layer 3's 2bpp tiles.
		Bitmap DrawGraphics(byte[] data)
		{
			byte[] tiles = new byte[0x800];
			// Shorter data is zero-padded and longer data is cut. For example, a 0x400-byte file
			// fills the first 0x400 bytes and leaves the rest blank.
			Array.Copy(data, tiles, Math.Min(data.Length, tiles.Length));
			return IndexedBitmap.ToBitmap(tiles, this.palette, 2, 0);
		}

		void UpdateSlots()
		{
			for (int i = 0; i < 4; i++)
			{
				int file = this.fileIndices[i];
				bool selected = this.mode == Mode.Manage ? i == this.selectedSlot : this.swapSelection.Contains(i);
				Image old = this.slotButtons[i].Image;
				// When the file number has no data, as with -1, the slot's own bytes are drawn
				// instead.
				this.slotButtons[i].Image = DrawGraphics(this.fileList.GetBitmapAt(file) ?? this.chrData[i]);
				// The old image is disposed only after the new one is in place, so the button
				// never holds a disposed image.
				if (old != null)
					old.Dispose();
				// For example, index 2 holding file 0x2A reads "Slot 3: file 02A".
				this.slotButtons[i].Text = "Slot " + (i + 1) + ": " + (file == -1 ? "in no file yet" : file == 0x7F ? "empty" : "file " + file.ToString("X3"));
				// Red takes precedence over the selection highlight.
				this.slotButtons[i].BackColor = file == -1 ? Color.Red : selected ? Color.LightSkyBlue : SystemColors.Control;
			}
			this.chooseSlotButton.Enabled = this.fileIndices[this.selectedSlot] == -1;
			// In Swap mode, OK stays disabled until exactly two slots are picked.
			this.okButton.Enabled = this.mode == Mode.Manage || this.swapSelection.Count == 2;
		}

		void slotButton_Click(object sender, EventArgs e)
		{
			int slot = Array.IndexOf(this.slotButtons, sender);
			if (this.mode == Mode.Manage)
			{
				this.selectedSlot = slot;
				// If the slot's file is not listed, IndexOf gives -1, which clears the list
				// selection.
				this.fileListBox.SelectedIndex = this.listedFiles.IndexOf(this.fileIndices[slot]);
			}
			else if (!this.swapSelection.Remove(slot))
			{
				this.swapSelection.Add(slot);
				if (this.swapSelection.Count > 2)
					this.swapSelection.RemoveAt(0);
			}
			UpdateSlots();
		}

		void useFileButton_Click(object sender, EventArgs e)
		{
			if (this.fileListBox.SelectedIndex == -1)
				return;
			this.fileIndices[this.selectedSlot] = this.listedFiles[this.fileListBox.SelectedIndex];
			UpdateSlots();
		}

		//Writes the slot's graphics into a new ExGFX file beside the ROM, for Lunar Magic to insert.
		void chooseSlotButton_Click(object sender, EventArgs e)
		{
			// The file number is written in hex without padding, so file 0x100 becomes
			// ExGFX100.bin. It is then recorded in the list and the XML is saved before the slot
			// takes that file.
			int file = this.fileList.GetUnusedGraphicsSlot();
			byte[] data = this.chrData[this.selectedSlot];
			Directory.CreateDirectory(Path.Combine(this.romDirectory, "ExGraphics"));
			File.WriteAllBytes(Path.Combine(this.romDirectory, "ExGraphics", "ExGFX" + file.ToString("X") + ".bin"), data);
			this.fileList.SetBitmapAt(file, data);
			this.fileList.Info[file].Straggler = true;
			this.fileList.Info[file].Unused = false;
			this.fileList.Info[file].Name = "Level " + this.level.ToString("X3") + "'s L3 BG graphics (slot " + (this.selectedSlot + 1) + ")";
			this.fileList.WriteXml(this.romDirectory, this.romPath);
			this.listedFiles.Add(file);
			this.fileListBox.Items.Add(file.ToString("X3") + ": " + this.fileList.Info[file].Name);
			this.fileIndices[this.selectedSlot] = file;
			UpdateSlots();
		}

		void useNormalButton_Click(object sender, EventArgs e)
		{
			// Slot 1 gets 0x28 and slot 4 gets 0x2B.
			this.fileIndices[this.selectedSlot] = 0x28 + this.selectedSlot;
			UpdateSlots();
		}

		void okButton_Click(object sender, EventArgs e)
		{
			if (this.mode == Mode.Manage)
			{
				this.fileIndex1 = this.fileIndices[0];
				this.fileIndex2 = this.fileIndices[1];
				this.fileIndex3 = this.fileIndices[2];
				this.fileIndex4 = this.fileIndices[3];
			}
			else
			{
				this.swapSlot1 = this.swapSelection[0];
				this.swapSlot2 = this.swapSelection[1];
				this.swapFile1 = this.fileIndices[this.swapSlot1];
				this.swapFile2 = this.fileIndices[this.swapSlot2];
			}
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
	}
}
