// Stand-in for the XBitmapRadioButton library: a BitmapButton that stays checked once clicked
// and unchecks the other BitmapRadioButtons in the same container.
using System;
using System.Windows.Forms;

namespace XBitmapRadioButton
{
	public class BitmapRadioButton : BitmapButton.BitmapButton
	{
		private bool isChecked;

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get
			{
				return isChecked;
			}
			set
			{
				if (isChecked != value)
				{
					isChecked = value;
					if (isChecked && Parent != null)
					{
						foreach (Control c in Parent.Controls)
						{
							if (c != this && c is BitmapRadioButton)
								((BitmapRadioButton)c).Checked = false;
						}
					}
					if (CheckedChanged != null)
						CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = true;
			base.OnClick(e);
		}
	}
}
