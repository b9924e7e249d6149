// Stand-in for the GMS.Instruments control library: a numeric LED readout, a lamp LED and the
// image collection and enumerations that their designer code sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GMS.Instruments.Common;

namespace GMS.Instruments.Common
{
	public enum BevelTypeEnum
	{
		Raised,
		Inset
	}

	public enum LEDShapeStyle
	{
		Ellipse
	}

	/// <summary>
	/// The saved contents of an ImageCollection, as the designer stores it in a resource.
	/// </summary>
	[Serializable]
	public class XMLDataType
	{
	}

	public class ImageCollection
	{
		public XMLDataType DataStream { get; set; }
	}
}

namespace GMS.Instruments.NumericLed
{
	/// <summary>
	/// Shows Value in Digits digits, in OnColor on BackColor.
	/// </summary>
	public class NumericLed : Control
	{
		private double value;

		public NumericLed()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public bool AntiAlias { get; set; }
		public Image BackPicture { get; set; }
		public Color BorderColor { get; set; }
		public BevelTypeEnum BorderType { get; set; }
		public int BorderWidth { get; set; }
		public int Digits { get; set; }
		public bool LeadingZeros { get; set; }
		public Color OffColor { get; set; }
		public Color OnColor { get; set; }
		public int Spacing { get; set; }

		public double Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The digits as drawn, e.g. "007" for 7 in three digits with LeadingZeros.
		/// </summary>
		public string DisplayText
		{
			get
			{
				return ((long)value).ToString(LeadingZeros ? new string('0', Digits) : "0");
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Font font = new Font(FontFamily.GenericMonospace, Math.Max(Height - 2 * BorderWidth, 1) * 0.7f, GraphicsUnit.Pixel))
			using (Brush brush = new SolidBrush(OnColor))
			{
				e.Graphics.DrawString(DisplayText, font, brush, BorderWidth, BorderWidth);
			}
		}
	}
}

namespace GMS.Instruments.LED
{
	public class LEDStyle
	{
		public Color OnColor;
		public Color OffColor;
		public LEDShapeStyle Shape;
	}

	/// <summary>
	/// The named styles an LED can take.
	/// </summary>
	public class LEDStyleCollection : Dictionary<string, LEDStyle>
	{
		public LEDStyle Create(string name, string onImage, string offImage, Color onColor, Color offColor, LEDShapeStyle shape)
		{
			LEDStyle style = new LEDStyle();
			style.OnColor = onColor;
			style.OffColor = offColor;
			style.Shape = shape;
			this[name] = style;
			return style;
		}
	}

	/// <summary>
	/// The style name of each lamp of an LED, by number.
	/// </summary>
	public class LEDItemCollection : List<string>
	{
		public void UpdateItem(int index, string styleName)
		{
			while (Count <= index)
				Add(null);
			this[index] = styleName;
		}
	}

	/// <summary>
	/// A lamp that is lit while Value is 1, in the OnColor of the style of its first item, and
	/// shows that style's OffColor otherwise.
	/// </summary>
	public class LED : Control, ISupportInitialize
	{
		private int value;
		private LEDStyleCollection styles = new LEDStyleCollection();
		private LEDItemCollection leds = new LEDItemCollection();

		public bool AntiAlias { get; set; }
		public Color BorderColor { get; set; }
		public BevelTypeEnum BorderType { get; set; }
		public int BorderWidth { get; set; }
		public ImageCollection Images { get; set; }

		public LEDStyleCollection Styles
		{
			get
			{
				return styles;
			}
		}

		public LEDItemCollection LEDs
		{
			get
			{
				return leds;
			}
		}

		public int Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The colour the lamp shows now.
		/// </summary>
		public Color LampColor
		{
			get
			{
				LEDStyle style = styles[leds[0]];
				return value == 1 ? style.OnColor : style.OffColor;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush brush = new SolidBrush(LampColor))
			{
				e.Graphics.FillEllipse(brush, 0, 0, Width - 1, Height - 1);
			}
		}
	}
}
