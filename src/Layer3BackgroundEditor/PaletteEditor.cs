using System;
using System.Drawing;
using System.Windows.Forms;
using worldlib;

namespace Layer3BackgroundEditor
{
	//Copies rows of the background's palette into the level's.
	//Layer 3 uses the 8 rows of 4 colors at the start of the palette; the rest stays as the level had it.
	public partial class PaletteEditor : Form
	{
		public Palette levelPalette;
		private Palette importedPalette;
		private bool[] usedPaletteSlots;
		private int selectedRow;

		const int CellSize = 32;
		const int MarkerWidth = 16;

		public PaletteEditor(Palette levelPalette, Palette importedPalette, bool[] usedPaletteSlots)
		{
			InitializeComponent();
			this.levelPalette = new Palette(levelPalette.ToArray());
			this.importedPalette = importedPalette;
			this.usedPaletteSlots = usedPaletteSlots;
		}

		void CopyRow(int row)
		{
			for (int i = row * 4; i < row * 4 + 4; i++)
				this.levelPalette.SetColor(i, this.importedPalette.GetColor(i));
			this.levelPaletteBox.Invalidate();
		}

		void copyRowButton_Click(object sender, EventArgs e)
		{
			CopyRow(this.selectedRow);
		}

		void copyUsedRowsButton_Click(object sender, EventArgs e)
		{
			for (int row = 0; row < 8; row++)
				if (this.usedPaletteSlots[row])
					CopyRow(row);
		}

		void paletteBox_MouseClick(object sender, MouseEventArgs e)
		{
			this.selectedRow = Math.Max(0, Math.Min(7, e.Y / CellSize));
			this.levelPaletteBox.Invalidate();
			this.importedPaletteBox.Invalidate();
		}

		//Rows the background uses are marked on the left; the selected row is outlined.
		void paletteBox_Paint(object sender, PaintEventArgs e)
		{
			Palette palette = sender == this.levelPaletteBox ? this.levelPalette : this.importedPalette;
			for (int row = 0; row < 8; row++)
			{
				for (int color = 0; color < 4; color++)
					using (SolidBrush brush = new SolidBrush(palette.GetColorBy2Bpp(color, row)))
						e.Graphics.FillRectangle(brush, MarkerWidth + color * CellSize, row * CellSize, CellSize, CellSize);
				if (this.usedPaletteSlots[row])
					e.Graphics.FillEllipse(Brushes.Orange, 4, row * CellSize + 12, 8, 8);
			}
			e.Graphics.DrawRectangle(Pens.Red, MarkerWidth, this.selectedRow * CellSize, CellSize * 4 - 1, CellSize - 1);
		}
	}
}
