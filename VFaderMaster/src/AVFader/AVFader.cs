using System.Windows.Forms;

namespace AVFader
{
	/// <summary>
	/// The program's fader: a vertical slider over the MIDI range 0 to 127. Moving it raises
	/// ValueChanged.
	/// </summary>
	public class AVFader : System.Windows.Forms.TrackBar
	{
		public AVFader()
		{
			this.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Minimum = 0;
			this.Maximum = 127;
			this.TickFrequency = 8;
			this.LargeChange = 8;
		}
	}
}
