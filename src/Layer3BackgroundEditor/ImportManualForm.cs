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
	}
}
