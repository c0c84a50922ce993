/*
 * Shows the editor's options seeded from the constructor's arguments and, when OK is clicked,
 * copies the controls' state into the public fields for the caller to read after the dialog
 * closes. The sprite status bar tile is picked by clicking the sprite graphics, which updates
 * spriteStatusBarTileValue at once and has the Paint handler redraw its red outline. Behaviors are
 * listed only where a description is non-null, and logicIndices turns a list position back into
 * its table index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	//The editor's background colors and view, the level's sprite status bar and its background's behavior.
	public partial class OptionsForm : Form
	{
		public Color topColor;
		public Color bottomColor;
		public bool repeatBackground;
		public bool autoMagnification;
		public bool autoNormalize;
		public bool useSpriteStatusBar;
		/// <summary>
		/// Changes on each click in the sprite graphics, not only on OK; a negative value draws no
		/// outline.
		/// </summary>
		public int spriteStatusBarTileValue;
		public int spriteStatusBarPaletteIndex;
		public int logicIndex;

		//The table index of each behavior in the list.
		private List<int> logicIndices = new List<int>();

		public OptionsForm(bool repeatBackground, bool useSpriteStatusBar, bool spriteStatusBarAvailable, Color topColor, Color bottomColor,
			int spriteStatusBarTileValue, int spriteStatusBarPaletteIndex, Bitmap spriteGraphics, int logicIndex, string[] logicDescriptions, string patchPath)
		{
			InitializeComponent();
			this.topColorButton.BackColor = topColor;
			this.bottomColorButton.BackColor = bottomColor;
			this.repeatCheckBox.Checked = repeatBackground;
			this.spriteStatusBarGroupBox.Enabled = spriteStatusBarAvailable;
			this.useSpriteStatusBarCheckBox.Checked = useSpriteStatusBar;
			this.spritePaletteComboBox.SelectedIndex = spriteStatusBarPaletteIndex;
			this.spriteGraphicsPictureBox.Image = spriteGraphics;
			this.patchPathTextBox.Text = patchPath;
			this.spriteStatusBarTileValue = spriteStatusBarTileValue;
			this.tileLabel.Text = "Tile: 0x" + spriteStatusBarTileValue.ToString("X3");

			// Skipping null entries makes list positions differ from table indices, e.g.
			// descriptions [a, null, c] list 00 and 02 with logicIndices {0, 2}.
			for (int i = 0; i < logicDescriptions.Length; i++)
			{
				if (logicDescriptions[i] == null)
					continue;
				this.logicIndices.Add(i);
				this.behaviorListBox.Items.Add(i.ToString("X2") + ": " + logicDescriptions[i]);
			}
			// A logicIndex with no description gives IndexOf -1, which leaves the list with no
			// selection.
			this.behaviorListBox.SelectedIndex = this.logicIndices.IndexOf(logicIndex);
			this.logicIndex = logicIndex;
		}

		void colorButton_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			this.colorDialog1.Color = button.BackColor;
			if (this.colorDialog1.ShowDialog() == DialogResult.OK)
				button.BackColor = this.colorDialog1.Color;
		}

		//Tiles are 8x8, 16 to a row of the sprite graphics.
		void spriteGraphicsPictureBox_MouseClick(object sender, MouseEventArgs e)
		{
			// Clicks outside the 128x256 area of 16x32 tiles are ignored, so the value stays
			// within 0x000-0x1FF.
			if (e.X < 0 || e.X >= 128 || e.Y < 0 || e.Y >= 256)
				return;
			// E.g. a click at (20, 35) gives (35/8)*16 + 20/8 = 4*16 + 2 = 66, shown as Tile:
			// 0x042.
			this.spriteStatusBarTileValue = (e.Y / 8) * 16 + e.X / 8;
			this.tileLabel.Text = "Tile: 0x" + this.spriteStatusBarTileValue.ToString("X3");
			this.spriteGraphicsPictureBox.Invalidate();
		}

		void spriteGraphicsPictureBox_Paint(object sender, PaintEventArgs e)
		{
			if (this.spriteStatusBarTileValue >= 0)
				e.Graphics.DrawRectangle(Pens.Red, (this.spriteStatusBarTileValue % 16) * 8, (this.spriteStatusBarTileValue / 16) * 8, 7, 7);
		}

		void okButton_Click(object sender, EventArgs e)
		{
			this.topColor = this.topColorButton.BackColor;
			this.bottomColor = this.bottomColorButton.BackColor;
			this.repeatBackground = this.repeatCheckBox.Checked;
			this.autoMagnification = this.autoMagnificationCheckBox.Checked;
			this.autoNormalize = this.autoNormalizeCheckBox.Checked;
			this.useSpriteStatusBar = this.useSpriteStatusBarCheckBox.Checked;
			this.spriteStatusBarPaletteIndex = this.spritePaletteComboBox.SelectedIndex;
			// With no behavior selected, logicIndex keeps the value given to the constructor.
			if (this.behaviorListBox.SelectedIndex != -1)
				this.logicIndex = this.logicIndices[this.behaviorListBox.SelectedIndex];
			this.DialogResult = DialogResult.OK;
		}
	}
}
