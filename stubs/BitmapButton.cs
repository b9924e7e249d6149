// Stand-in for the BitmapButton library: a button that keeps the image settings the designer
// code gives it, draws its Text centred inside its border and raises Click when clicked.
using System.Drawing;
using System.Windows.Forms;

namespace BitmapButton
{
	public class BitmapButton : System.Windows.Forms.Button
	{
		public Color BorderColor { get; set; }
		public bool FocusRectangleEnabled { get; set; }
		public Color ImageBorderColor { get; set; }
		public bool ImageBorderEnabled { get; set; }
		public bool ImageDropShadow { get; set; }
		public Image ImageFocused { get; set; }
		public Image ImageInactive { get; set; }
		public Image ImageMouseOver { get; set; }
		public Image ImageNormal { get; set; }
		public Image ImagePressed { get; set; }
		public Color InnerBorderColor { get; set; }
		public Color InnerBorderColor_Focus { get; set; }
		public Color InnerBorderColor_MouseOver { get; set; }
		public bool OffsetPressedContent { get; set; }
		public new int Padding { get; set; }
		public bool StretchImage { get; set; }
		public bool TextDropShadow { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			using (Brush brush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
			}
		}
	}
}
