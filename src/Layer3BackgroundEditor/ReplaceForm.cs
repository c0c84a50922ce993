/*
 * Dialog that collects the criteria for a tile find-and-replace: a source region with palette, X
 * flip, Y flip and priority filters, and a target region with new values or changes for each
 * property. The constructor fills two tile selectors with the same 16 by 64 grid of tiles built
 * from the indexed graphics and palette. Radio-button and combo-box handlers copy each choice into
 * public fields, which the caller reads after the dialog closes. Palette choices also set the
 * palette that each selector's TilePropertyUpdate handler applies when its tiles are redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	public partial class ReplaceForm : Form
	{
		public enum ReplaceType { Replace, Swap, Cancel };
		/// <summary>
		/// Starts as Cancel in the constructor, so closing the window without pressing a button
		/// reports Cancel.
		/// </summary>
		public ReplaceType replaceType;
		private byte[] indexedGraphics;
		
		public enum PaletteChangeType { DontChange, Change, Increase, Decrease };
		private worldlib.Palette palette;

		/// <summary>
		/// On the source side only DontCare, True and False are set; on the target side DontCare is
		/// the "Don't change" choice and Opposite comes only from the target handlers.
		/// </summary>
		public enum SearchType { DontCare, True, False, Opposite };
		public SearchType fromXFlip;
		public SearchType fromYFlip;
		public SearchType fromPriority;
		public SearchType toXFlip;
		public SearchType toYFlip;
		public SearchType toPriority;

		/// <summary>
		/// -1 means any palette, otherwise 0 to 7, the combo index minus one.
		/// </summary>
		public int fromPaletteIndex;
		/// <summary>
		/// Combo index 0 to 7, read as a palette number for Change or as an amount for Increase and
		/// Decrease.
		/// </summary>
		public int toPaletteIndexValue;
		public PaletteChangeType toPaletteChangeType;

		/// <summary>
		/// Palettes used to draw each selector's preview; the source value keeps the last concrete
		/// palette when "Any" is chosen.
		/// </summary>
		private int toTileSelectorPalette;
		private int fromTileSelectorPalette;

		public ReplaceForm(byte[] indexedGraphics, worldlib.Palette palette)
		{
			InitializeComponent();
			this.indexedGraphics = indexedGraphics;
			this.palette = palette;

			// 16 * 64 = 1024 tiles, matching the selectors' TileCountX and TileCountY; tile i goes
			// to column i % 16 and row i / 16, so i = 35 lands at (3, 2).
			for (int i = 0; i < 16 * 64; i++)
			{
				int x = i % 16;
				int y = i / 16;
				var tile = new Tile(indexedGraphics, palette, i, false, false, 0, false);
				fromTilemapSelector.SetTileAt(x, y, tile);
				toTilemapSelector.SetTileAt(x, y, tile);
			}

			// Changing the index from -1 raises SelectedIndexChanged, which sets fromPaletteIndex
			// to -1 and toPaletteIndexValue to 0.
			fromPaletteNumberBox.SelectedIndex = 0;
			toPaletteNumberBox.SelectedIndex = 0;
			
			this.replaceType = ReplaceType.Cancel;
		}

		/// <summary>
		/// Index 0 is "Any"; any other index n means palette n - 1, so "Palette 3" at index 4 gives
		/// 3. The target handler runs afterwards because its preview depends on the source palette.
		/// </summary>
		void fromPaletteNumberBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.fromPaletteNumberBox.SelectedIndex > 0)
			{
				this.fromTilemapSelector.RequestAllTileUpdate();
				this.fromTilemapSelector.Refresh();

				this.fromPaletteIndex = this.fromPaletteNumberBox.SelectedIndex - 1;
				this.fromTileSelectorPalette = this.fromPaletteIndex;
			}
			else
			{
				this.fromPaletteIndex = -1;
			}

			toPaletteNumberBox_SelectedIndexChanged(sender, e);
		}

		void toPaletteNumberBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns early while the combo has no selected item.
			if (this.toPaletteNumberBox.SelectedIndex == -1)
				return;

			this.toPaletteIndexValue = this.toPaletteNumberBox.SelectedIndex;

			if (this.toPaletteDontChange.Checked)
			{
				// "Don't change" previews the target tiles in the source palette.
				this.toTileSelectorPalette = this.fromTileSelectorPalette;
			}
			else if (this.toPaletteChangeBox.Checked)
			{
				this.toTileSelectorPalette = this.toPaletteIndexValue;				
			}
			else if (this.toPaletteIncreaseBox.Checked)
			{
				// Increase and Decrease wrap within 0 to 7 through & 7: from 6 increased by 3
				// gives 9 & 7 = 1, and from 2 decreased by 5 gives -3 & 7 = 5.
				this.toTileSelectorPalette = (this.fromTileSelectorPalette + this.toPaletteIndexValue) & 7;
			}
			else if (this.toPaletteDecreaseBox.Checked)
			{
				this.toTileSelectorPalette = (this.fromTileSelectorPalette - this.toPaletteIndexValue) & 7;
			}

			this.toTilemapSelector.RequestAllTileUpdate();
			this.toTilemapSelector.Refresh();
		}

		private void fromTilemapSelector_TilePropertyUpdate(object sender, TilemapEditor.TileEventArgs e)
		{
			if (e.Tile == null)
				return;

			Tile tile = (Tile)e.Tile;

			// With "Any" selected this is 0 - 1, so tiles receive -1.
			tile.PaletteIndex = this.fromPaletteNumberBox.SelectedIndex - 1;
		}

		private void toTilemapSelector_TilePropertyUpdate(object sender, TilemapEditor.TileEventArgs e)
		{
			if (e.Tile == null)
				return;

			Tile tile = (Tile)e.Tile;

			tile.PaletteIndex = this.toTileSelectorPalette;
		}

		private void fromTilemapSelector_TilesSelecting(object sender, TilemapEditor.TilesSelectingEventArgs e)
		{
			this.fromRangeLabel.Text = "Range: " + e.Bounds.Width + " x " + e.Bounds.Height;
			// Rechecks the target colour against the target selector's current bounds, so the
			// warning follows changes on either side.
			updateToRangeColor(this.toTilemapSelector.GetSelectedTilesBoundary());
		}

		private void toTilemapSelector_TilesSelecting(object sender, TilemapEditor.TilesSelectingEventArgs e)
		{
			this.toRangeLabel.Text = "Range: " + e.Bounds.Width + " x " + e.Bounds.Height;
			updateToRangeColor(e.Bounds);
		}

		//The target range is red when it differs from the source range and is more than one tile wide and high.
		void updateToRangeColor(Rectangle to)
		{
			// Comparing label text compares width and height together: a source of 2 x 3 and a
			// target of 4 x 4 turns red, while a 1 x 4 target stays black.
			if (this.toRangeLabel.Text != this.fromRangeLabel.Text && to.Width != 1 && to.Height != 1 && to.Height != 0 && to.Width != 0)
			{
				this.toRangeLabel.ForeColor = Color.Red;
			}
			else
			{
				this.toRangeLabel.ForeColor = Color.Black;
			}
		}
		
		void replaceButton_Click(object sender, EventArgs e)
		{
			this.replaceType = ReplaceType.Replace;
			this.Close();
		}

		/// <summary>
		/// Sets Swap, which the caller can tell apart from Replace.
		/// </summary>
		void swapButton_Click(object sender, EventArgs e)
		{
			this.replaceType = ReplaceType.Swap;
			this.Close();
		}

		void cancelButton_Click(object sender, EventArgs e)
		{
			this.replaceType = ReplaceType.Cancel;
			this.Close();
		}
		
		/// <summary>
		/// CheckedChanged fires both on the button losing the check and on the one gaining it; each
		/// run reads the current state, so the last run stores the checked button.
		/// </summary>
		void updateFromXFlip(object sender, EventArgs e)
		{
			if (this.fromXFlipAnyBox.Checked)
			{
				this.fromXFlip = SearchType.DontCare;
			}
			else if (this.fromXFlipTrueBox.Checked)
			{
				this.fromXFlip = SearchType.True;
			}
			else if (this.fromXFlipFalseBox.Checked)
			{
				this.fromXFlip = SearchType.False;
			}
		}
		
		void updateFromYFlip(object sender, EventArgs e)
		{
			if (this.fromYFlipAnyBox.Checked)
			{
				this.fromYFlip = SearchType.DontCare;
			}
			else if (this.fromYFlipTrueBox.Checked)
			{
				this.fromYFlip = SearchType.True;
			}
			else if (this.fromYFlipFalseBox.Checked)
			{
				this.fromYFlip = SearchType.False;
			}
		}
		
		void updateFromPriority(object sender, EventArgs e)
		{
			if (this.fromPriorityAnyBox.Checked)
			{
				this.fromPriority = SearchType.DontCare;
			}
			else if (this.fromPriorityTrueBox.Checked)
			{
				this.fromPriority = SearchType.True;
			}
			else if (this.fromPriorityFalseBox.Checked)
			{
				this.fromPriority = SearchType.False;
			}
		}
		
		void updateToXFlip(object sender, EventArgs e)
		{
			if (this.toXFlipAnyBox.Checked)
			{
				this.toXFlip = SearchType.DontCare;
			}
			else if (this.toXFlipTrueBox.Checked)
			{
				this.toXFlip = SearchType.True;
			}
			else if (this.toXFlipFalseBox.Checked)
			{
				this.toXFlip = SearchType.False;
			}
			else if (this.toXFlipOppositeBox.Checked)
			{
				this.toXFlip = SearchType.Opposite;
			}
		}
		
		void updateToYFlip(object sender, EventArgs e)
		{
			if (this.toYFlipAnyBox.Checked)
			{
				this.toYFlip = SearchType.DontCare;
			}
			else if (this.toYFlipTrueBox.Checked)
			{
				this.toYFlip = SearchType.True;
			}
			else if (this.toYFlipFalseBox.Checked)
			{
				this.toYFlip = SearchType.False;
			}
			else if (this.toYFlipOppositeBox.Checked)
			{
				this.toYFlip = SearchType.Opposite;
			}
		}
		
		void updateToPriority(object sender, EventArgs e)
		{
			if (this.toPriorityAnyBox.Checked)
			{
				this.toPriority = SearchType.DontCare;
			}
			else if (this.toPriorityTrueBox.Checked)
			{
				this.toPriority = SearchType.True;
			}
			else if (this.toPriorityFalseBox.Checked)
			{
				this.toPriority = SearchType.False;
			}
			else if (this.toPriorityOppositeBox.Checked)
			{
				this.toPriority = SearchType.Opposite;
			}
		}

		/// <summary>
		/// The selected index is saved first because clearing Items drops the selection; -1 falls
		/// back to 0.
		/// </summary>
		void updateToPalette(object sender, EventArgs e)
		{
			int select = this.toPaletteNumberBox.SelectedIndex;

			if (select == -1)
				select = 0;

			if (this.toPaletteDontChange.Checked)
			{
				// "Don't change" disables the combo and keeps its items as they are.
				this.toPaletteNumberBox.Enabled = false;
				this.toPaletteChangeType = PaletteChangeType.DontChange;
			}
			else if (this.toPaletteChangeBox.Checked)
			{
				this.toPaletteNumberBox.Enabled = true;
				this.toPaletteNumberBox.Items.Clear();
				for (int i = 0; i < 8; i++)
				{
					this.toPaletteNumberBox.Items.Add("Palette " + i.ToString());
				}
				this.toPaletteChangeType = PaletteChangeType.Change;
			}
			else if (this.toPaletteIncreaseBox.Checked)
			{
				this.toPaletteNumberBox.Enabled = true;
				this.toPaletteNumberBox.Items.Clear();
				for (int i = 0; i < 8; i++)
				{
					this.toPaletteNumberBox.Items.Add("+" + i.ToString());
				}
				this.toPaletteChangeType = PaletteChangeType.Increase;
			}
			else if (this.toPaletteDecreaseBox.Checked)
			{
				this.toPaletteNumberBox.Enabled = true;
				this.toPaletteNumberBox.Items.Clear();
				for (int i = 0; i < 8; i++)
				{
					this.toPaletteNumberBox.Items.Add("-" + i.ToString());
				}
				this.toPaletteChangeType = PaletteChangeType.Decrease;
			}

			// Restores the same index under the new labels, so "+3" at index 3 becomes "-3" after
			// switching to "Decrease by".
			this.toPaletteNumberBox.SelectedIndex = select;
		}
	}
}
