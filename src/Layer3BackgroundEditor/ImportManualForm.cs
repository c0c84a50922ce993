using System;
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	//Asks for the four graphics files and the two halves of the tilemap to import; a box left empty loads blank data.
	public partial class ImportManualForm : Form
	{
		public ImportManualForm()
		{
			InitializeComponent();
		}

		void browseButton_Click(object sender, EventArgs e)
		{
			TextBox[] boxes = { textBox1, textBox2, textBox3, textBox4, textBox5, textBox6 };
			Button[] buttons = { browseButton1, browseButton2, browseButton3, browseButton4, browseButton5, browseButton6 };
			TextBox box = boxes[Array.IndexOf(buttons, sender)];

			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
				box.Text = this.openFileDialog1.FileName;
		}
	}
}
