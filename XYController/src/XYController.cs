/*
 * A user control that picks a two-dimensional point: the user drags a square locator inside a
 * bordered area, and its position maps to integer X and Y values within set bounds. Values and
 * pixels are kept in step in both directions. Setting XValue or YValue places the locator through
 * PixelsFromValues, while a drag clamps the pointer and derives the values through
 * ValuesFromPixels. Both conversions rely on the offset and pixel ranges from SetRanges, which
 * runs again after each size, bound, border or locator change. Painting draws an optional grid,
 * then the border, then the locator, adding crosshair lines during a drag.
 */
namespace XYController 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// The designer hides a set of inherited properties from the Properties window.
	/// </summary>
	[Designer(typeof(XYControllerDesigner))]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(XYController))]
	public class XYController : System.Windows.Forms.UserControl 
	{
#region Events
		[Category("Action"), Description("Occurs when the X changes")]
		public event EventHandler XValueChanged;

		[Category("Action"), Description("Occurs when the Y changes")]
		public event EventHandler YValueChanged;
#endregion // Events

#region Members
		private int xValue;
		private int yValue;
		private int xMin;
		private int xMax;
		/// <summary>
		/// xMax minus xMin, kept by SetRanges; the value-to-pixel conversions divide and multiply
		/// by it.
		/// </summary>
		private int xRange;
		private int yMin;
		private int yMax;
		private int yRange;
		private int borderWidth;
		private Color borderColor;
		private Color activeColor;
		private bool gridEnabled;
		private Color gridColor;
		private int gridInterval;

		/// <summary>
		/// Locator centre in client pixels, held between offset and the pixel range on each axis.
		/// </summary>
		private int xPixel;
		private int yPixel;
		private int xPixelRange;
		private int yPixelRange;
		/// <summary>
		/// Border width plus half the locator: the smallest pixel the locator centre can reach,
		/// which keeps the square off the border.
		/// </summary>
		private int offset;
		/// <summary>
		/// Set between mouse down and mouse up; it gates drag tracking and chooses the active
		/// drawing colours.
		/// </summary>
		private bool theMouseDown;
		private int locatorSize;
		private int halfLocator;
#endregion // Members

#region Constructeurs
		public XYController()
		{
			xValue = yValue = 0; xMin = yMin = 0; xMax = yMax = 100;
			xRange = yRange = 100;

			// BorderWidth goes through its setter, which calls SetRanges because the field starts
			// at 0.
			BorderWidth = 4; locatorSize = 10;
			borderColor = Color.Navy; activeColor = Color.RoyalBlue;
			gridColor = Color.Azure;
			gridInterval = 10; gridEnabled = false;
			this.BackColor = Color.Azure;
			xPixel = yPixel = offset = 0;
			theMouseDown = false;
			// The size is not final here, so OnResize and OnCreateControl compute the ranges
			// again.
			SetRanges();
			// These three styles together give flicker-free double-buffered painting while
			// dragging.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}
		#endregion // Constructeurs
#region Properties
		[Category("Appearance"), Description("Grid Enabled"),
		Bindable(true), DefaultValue(false)]
		public bool GridEnabled
		{
			get {return gridEnabled;}
			set {gridEnabled = value;}
		}

		[Category("Appearance"), Description("Grid Color"), Bindable(true)]
		public Color GridColor
		{
			get {return gridColor;}
			set {gridColor = value;}
		}
		[Category("Appearance"), Description("Grid Interval"),
		Bindable(true), DefaultValue(10)]
		public int GridInterval
		{
			get {return gridInterval;}
			set {gridInterval = value;}
		}
	
		/// <summary>
		/// The setter only changes the flag and does not repaint.
		/// </summary>
		public bool TheMouseDown
		{
			get {return theMouseDown;}
			set {theMouseDown = value;}
		}

		[Category("Behavior"), Description("Current X Value"),
		DefaultValue(0), Bindable(true)]
		public int XValue
		{
			get { return xValue; }
			set
			{
				// Only a real change remaps the pixels, raises XValueChanged and repaints; the
				// value is stored as given.
				if (xValue != value)
				{
					xValue = value; 
					PixelsFromValues();
					if (XValueChanged != null)
						XValueChanged(this, new EventArgs());
					Invalidate();
				}
			}
		}

		[Category("Behavior"), Description("CurrentY Value"),
		DefaultValue(0), Bindable(true)]
		public int YValue
		{
			get { return yValue; }
			set
			{
				if (yValue != value)
				{
					yValue = value; 
					PixelsFromValues();
					if (YValueChanged != null)
						YValueChanged(this, new EventArgs());
					Invalidate();
				}
			}
		}

		[Category("Behavior"), Description("Miniumu X Value"),
		DefaultValue(0), Bindable(true)]
		public int XMin
		{
			get { return xMin; }
			set
			{
				if (xMin != value)
				{
					xMin = value; 
					// A bound change updates xRange through SetRanges before the repaint.
					SetRanges();
					Invalidate();
				}
			}
		}

		[Category("Behavior"), Description("Maximum X Value"),
		DefaultValue(0), Bindable(true)]
		public int XMax
		{
			get { return xMax; }
			set
			{
				if (xMax != value)
				{
					xMax = value; 
					SetRanges();
					Invalidate();
				}
			}
		}

		[Category("Behavior"), Description("Miniumu Y Value"),
		DefaultValue(0), Bindable(true)]
		public int YMin
		{
			get { return yMin; }
			set
			{
				if (yMin != value)
				{
					yMin = value;
					SetRanges();
					Invalidate(); 
				}
			}
		}

		[Category("Behavior"), Description("Maximum Y Value"),
		DefaultValue(0), Bindable(true)]
		public int YMax
		{
			get { return yMax; }
			set
			{
				if (yMax != value)
				{
					yMax = value; 
					SetRanges();
					Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("Border Width"),
		DefaultValue(4), Bindable(true)]
		public int BorderWidth
		{
			get { return borderWidth; }
			set 
			{
				if (borderWidth != value)
				{	
					// The border width moves offset and both pixel ranges.
					borderWidth = value; SetRanges(); Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("Locator Diameter"),
		DefaultValue(10), Bindable(true)]
		public int LocatorSize
		{
			get { return locatorSize; }
			set 
			{
				if (locatorSize != value)
				{
					// The locator size sets halfLocator and therefore offset.
					locatorSize = value;
					SetRanges();
					Invalidate(); 
				}	
			}
		}

		[Category("Appearance"), Description("Border Color"),
		DefaultValue(0), Bindable(true)]
		public Color BorderColor
		{
			get { return borderColor; }
			set
			{
				if (borderColor != value)
				{
					borderColor = value;
					Invalidate(); 
				}
			}
		}

		[Category("Appearance"), Description("Active Locator Color"),
		DefaultValue(0), Bindable(true)]
		public Color ActiveColor
		{
			get { return activeColor; }
			set
			{
				if (activeColor != value)
				{
					activeColor = value;
					Invalidate(); 
				}
			}
		}
#endregion // Properties

#region Overrides
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Paint grid first so that it stays behind the border
			if (gridEnabled)
			{
				// Grid lines start at the first interval value, not at the minimum; horizontal
				// lines for Y are drawn first.
				int			i = gridInterval;
				int			x = 0;
				Point		start = new Point(0, 0);
				Point		end = new Point(0, 0);
				Pen			gPen = new Pen(gridColor, 1.0f);

				start.X = this.borderWidth/2;
				end.X = this.Width;

				do
				{
					// Y is mapped as in PixelsFromValues, shifted by halfLocator, then mirrored.
					// Example: Height 100, border 4, locator 10, interval 10 of 0 to 100:
					// round(0.1*82)+9 = 17, plus 5 gives 22, and |22-91|+9 = 78.
					x = PixelFromValue(i, yMin, yRange, yPixelRange) + halfLocator;
					x = Math.Abs (x - yPixelRange) + offset;
					start.Y = x;
					end.Y = x;
					e.Graphics.DrawLine(gPen, start, end);
					i += gridInterval;
				} while (i < yMax);
				start.Y = borderWidth/2;
				end.Y = this.Height;

				i = gridInterval;
				do
				{
					// Vertical lines use the same scaling, shifted by halfLocator, with no
					// mirroring.
					x = PixelFromValue(i, xMin, xRange, xPixelRange) + halfLocator;
					start.X = x;
					end.X = x;
					e.Graphics.DrawLine(gPen, start, end);
					i += gridInterval;
				} while (i < xMax);
				gPen.Dispose();
			}
			// Base painting, including the Paint event, runs after the grid.
			base.OnPaint(e);
			if (borderWidth != 0)
			{
				// The pen is centred on the rectangle path, so insetting by half the width places
				// the whole stroke inside the control's edge.
				Pen	bPen = new Pen(borderColor, BorderWidth);
				e.Graphics.DrawRectangle(bPen, BorderWidth/2, BorderWidth/2,
					this.Width - BorderWidth, this.Height - BorderWidth);
				bPen.Dispose();
			}

			// During a drag, crosshair lines through the locator centre span the inner area in the
			// active colour; otherwise only the square is drawn, in the border colour.
			if (theMouseDown)
			{
				Pen	lPen = new Pen(activeColor, 1.0f);
				Point	start = new Point(BorderWidth,yPixel);
				Point	end = new Point(this.Width - BorderWidth, yPixel);
				e.Graphics.DrawLine(lPen, start, end);
				start.X = xPixel; start.Y = BorderWidth;
				end.X = xPixel; end.Y = this.Height - BorderWidth;
				e.Graphics.DrawLine(lPen, start, end);
				// The square is anchored at the centre minus halfLocator, so it is centred on the
				// locator pixel.
				Pen	lPen2 = new Pen(activeColor, halfLocator);
				e.Graphics.DrawRectangle(lPen2, 
					xPixel-halfLocator, 
					yPixel-halfLocator, locatorSize, locatorSize);
				lPen.Dispose(); lPen2.Dispose();
			}
			else
			{
				Pen	lPen2 = new Pen(borderColor, halfLocator);
				e.Graphics.DrawRectangle(lPen2, 
					xPixel-halfLocator, 
					yPixel-halfLocator, locatorSize, locatorSize);
				lPen2.Dispose();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// A new size changes both pixel ranges.
			SetRanges();
			Invalidate(); 
		}

		/// <summary>
		/// Recomputes the margins and pixel ranges. It has to run again after a size, bound,
		/// border or locator change, or the mapping goes stale.
		/// </summary>
		protected void SetRanges()
		{
			// Example: border 4 and locator 10 give halfLocator 5 and offset 9; a width of 100
			// then gives xPixelRange 91.
			halfLocator = locatorSize/2;
			offset = BorderWidth + halfLocator;
			xPixelRange = this.Width- offset;
			yPixelRange = this.Height- offset;

			xRange = xMax-xMin;
			yRange = yMax-yMin;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (theMouseDown)
			{
				// The base handler, and so the MouseMove event, runs only during a drag.
				base.OnMouseMove (e);
				bool modified = false;
				// The test compares with the raw pointer, so a pointer held outside the area still
				// counts as a change; events fire only if a value actually changes.
				if (xPixel != e.X)
				{
					// Clamps to offset..xPixelRange: on width 100, e.X 120 becomes 91 and e.X 2
					// becomes 9.
					xPixel = Math.Max(Math.Min(xPixelRange, e.X), offset);
					modified = true;
				}
				if (yPixel != e.Y)
				{
					yPixel = Math.Max(Math.Min(yPixelRange, e.Y), offset);
					modified = true;
				}
				if (modified)
				{
					ValuesFromPixels();
					Invalidate();
				}
			}
		}

		protected override void OnMouseUp (MouseEventArgs e)
		{
			base.OnMouseUp (e);
			theMouseDown = false; Invalidate();
		}

		protected override void OnMouseDown (MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Feeding the press to OnMouseMove moves the locator to the clicked point at once.
			theMouseDown = true; OnMouseMove(e);
		}
#endregion // Overrides

		#region Private and Protected methods
		/// <summary>
		/// The pixel for a value on one axis: the value above the minimum is scaled over the
		/// usable span between offset and the pixel range, the exact reverse of ValuesFromPixels.
		/// Values below the minimum would map inside the border and locator margin, so the pixel
		/// is floored at offset.
		/// </summary>
		private int PixelFromValue(int value, int min, int range, int pixelRange)
		{
			// Example: value 50, min 0, range 100, pixelRange 91, offset 9 gives 0.5*82 = 41, then
			// 41+9 = 50.
			float	temp = (float)(value - min) / (float)range;
			return Math.Max(Convert.ToInt32(temp * (pixelRange - offset)) + offset, offset);
		}

		protected void PixelsFromValues()
		{
			// The y pixel is floored at offset before the axis is flipped.
			yPixel = PixelFromValue(yValue, yMin, yRange, yPixelRange);
			// Screen Y grows downward, so the pixel is mirrored so that larger Y values sit
			// higher. Example: Height 100, offset 9, yPixelRange 91, value 50 of 0 to 100 gives
			// 41+9 = 50, then |50-91|+9 = 50.
			yPixel = Math.Abs(yPixel - yPixelRange) + offset;

			xPixel = PixelFromValue(xValue, xMin, xRange, xPixelRange);
		}

		protected void ValuesFromPixels()
		{
			// Distance up from the lowest reachable pixel undoes the mirroring. Example: yPixel 50
			// gives 41, and 41/82*100 = 50; yPixel 9 gives 82/82, which is yMax.
			int tempY = Math.Abs(yPixel - yPixelRange);
			int yPixelRangeAdjusted = yPixelRange-offset;

			float yPercentage = (float)tempY / (float)yPixelRangeAdjusted;
			int newYValue = Convert.ToInt32((yPercentage * yRange)) + YMin;

			// Measured from offset, so xPixel 91 on width 100 gives 82/82, which is xMax.
			int tempX = xPixel - offset;
			int xPixelRangeAdjusted = xPixelRange-offset;

			float xPercentage = (float)tempX / (float)xPixelRangeAdjusted;
			int newXValue = Convert.ToInt32(xPercentage * xRange) + XMin;
			// Fields are set directly rather than through the properties, so the pixels are not
			// remapped; X raises its event before Y.
			if (newXValue != xValue)
			{
				xValue = newXValue; 
				if (XValueChanged != null)
					XValueChanged(this, new EventArgs());
			}
			if (newYValue != yValue)
			{
				yValue = newYValue;
				if (YValueChanged != null)
					YValueChanged(this, new EventArgs());
			}
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
				// The real size is known at creation, so the ranges and locator pixel are computed
				// here to match the initial values.
				SetRanges();
				PixelsFromValues();
		}

		#endregion // Private and Protected methods
	}
}
