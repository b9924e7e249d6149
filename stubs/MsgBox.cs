// Stand-in for the CodeProject.Dialog message box library: hands on to MessageBox.Show.
using System.Windows.Forms;

namespace CodeProject.Dialog
{
	public class MsgBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}
	}
}
