using System;
using System.Drawing;
using System.Windows.Forms;
using worldlib;

namespace Layer3BackgroundEditor
{
	//Copies rows of the background's palette into the level's and edits single colours of the level's.
	//Layer 3 uses the 8 rows of 4 colours at the start of the palette; the rest stays as the level had it.
	public partial class PaletteEditor : Form
	{
		public Palette levelPalette;
		private Palette importedPalette;
		private bool[] usedPaletteSlots;
		private int selectedRow;
		private int selectedColor;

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

		void editColorButton_Click(object sender, EventArgs e)
		{
			int index = this.selectedRow * 4 + this.selectedColor;
			this.colorDialog1.Color = this.levelPalette.GetColor(index);
			if (this.colorDialog1.ShowDialog() != DialogResult.OK)
				return;
			this.levelPalette.SetColor(index, this.colorDialog1.Color);
			this.levelPaletteBox.Invalidate();
		}

		void paletteBox_MouseClick(object sender, MouseEventArgs e)
		{
			this.selectedRow = Math.Max(0, Math.Min(7, e.Y / CellSize));
			this.selectedColor = Math.Max(0, Math.Min(3, (e.X - MarkerWidth) / CellSize));
			this.levelPaletteBox.Invalidate();
			this.importedPaletteBox.Invalidate();
		}

		//Rows the background uses are marked on the left; the selected row and colour are outlined.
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
			if (sender == this.levelPaletteBox)
				e.Graphics.DrawRectangle(Pens.White, MarkerWidth + this.selectedColor * CellSize + 1, this.selectedRow * CellSize + 1, CellSize - 3, CellSize - 3);
		}
	}
}
