/*
 * A dialog that only builds its controls, with no logic of its own.
 */
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	public partial class QuickStartGuideForm : Form
	{
		public QuickStartGuideForm()
		{
			InitializeComponent();
		}
	}
}
