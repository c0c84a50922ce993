/*
 * Reads a hexadecimal level number and sets level and an OK result only when it parses and is at
 * most 0x1FF.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	//Asks for the level whose background is imported.
	public partial class SelectBackgroundFromROMForm : Form
	{
		public int level;

		public SelectBackgroundFromROMForm()
		{
			InitializeComponent();
		}

		void okButton_Click(object sender, EventArgs e)
		{
			int value;
			// Trim is needed because AllowHexSpecifier alone rejects surrounding spaces; "10A"
			// parses to 266, while a 0x prefix fails.
			if (!int.TryParse(this.levelTextBox.Text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) || value > 0x1FF)
			{
				MessageBox.Show("Please enter a level number from 0 to 1FF (hexadecimal).", "Layer 3 Background Editor");
				return;
			}
			this.level = value;
			this.DialogResult = DialogResult.OK;
		}
	}
}
