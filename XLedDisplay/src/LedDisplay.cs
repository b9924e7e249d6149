/*
 * Shows a three-digit numeric LED inside a captioned group box, with a small indicator LED that
 * flashes when the value changes. Setting Value updates the digits, lights the indicator and
 * starts a 200 ms timer whose tick turns it off and stops the timer. Caption and ControllerID only
 * set the group box title and label text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GMS.Instruments.Common;

namespace XLedDisplay
{
	public class LedDisplay : System.Windows.Forms.UserControl
	{
		private GMS.Instruments.NumericLed.NumericLed xLed;
		private System.Windows.Forms.GroupBox ledGB;
		private System.Windows.Forms.Label ledLabel;
		private string caption;
		private string controllerId;
		/// <summary>
		/// Last value shown; it starts at 0, so assigning 0 first neither updates the digits nor
		/// flashes the indicator.
		/// </summary>
		private int thevalue;
		private GMS.Instruments.LED.LED led1;
		private GMS.Instruments.Common.ImageCollection ImageCollection1;
		private System.Windows.Forms.Timer timer1;

		public LedDisplay()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			//Added to fix flicker problem with animation effect
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		public string Caption
		{
			set
			{
				if(caption!=value)
				{
					ledGB.Text = value;
					caption = value;
				}
			}
		}
		public string ControllerID
		{
			set
			{
				if(controllerId!=value)
				{
					ledLabel.Text = value;
					controllerId = value;
				}
			}
		}
		public int Value
		{
			set
			{
				if(thevalue!=value)
				{
					xLed.Value = value;
					thevalue = value;
					// The indicator stays lit until timer1_Tick clears it after the 200 ms
					// interval.
					led1.Value = 1;
					timer1.Interval = 200;
					timer1.Start();
				}
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LedDisplay));
			this.ledGB = new System.Windows.Forms.GroupBox();
			this.led1 = new GMS.Instruments.LED.LED();
			this.ImageCollection1 = new GMS.Instruments.Common.ImageCollection();
			this.ledLabel = new System.Windows.Forms.Label();
			this.xLed = new GMS.Instruments.NumericLed.NumericLed();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ledGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
			this.SuspendLayout();
			// 
			// ledGB
			// 
			this.ledGB.Controls.Add(this.led1);
			this.ledGB.Controls.Add(this.ledLabel);
			this.ledGB.Controls.Add(this.xLed);
			this.ledGB.ForeColor = System.Drawing.Color.Navy;
			this.ledGB.Location = new System.Drawing.Point(0, 0);
			this.ledGB.Name = "ledGB";
			this.ledGB.Size = new System.Drawing.Size(79, 63);
			this.ledGB.TabIndex = 56;
			this.ledGB.TabStop = false;
			// 
			// led1
			// 
			this.led1.AntiAlias = false;
			this.led1.BackColor = System.Drawing.Color.Silver;
			this.led1.BorderColor = System.Drawing.Color.RoyalBlue;
			this.led1.BorderType = GMS.Instruments.Common.BevelTypeEnum.Raised;
			this.led1.BorderWidth = 1;
			this.led1.Images = this.ImageCollection1;
			this.led1.Location = new System.Drawing.Point(63, 12);
			this.led1.Name = "led1";
			this.led1.Size = new System.Drawing.Size(11, 11);
			this.led1.Styles.Create("Style1", "[none]", "[none]", System.Drawing.Color.Cyan, System.Drawing.Color.Black, GMS.Instruments.Common.LEDShapeStyle.Ellipse);
			this.led1.LEDs.UpdateItem(0, "Style1");
			this.led1.TabIndex = 51;
			// 
			// ImageCollection1
			// 
			this.ImageCollection1.DataStream = ((GMS.Instruments.Common.XMLDataType)(resources.GetObject("ImageCollection1.DataStream")));
			// 
			// ledLabel
			// 
			this.ledLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledLabel.ForeColor = System.Drawing.Color.Navy;
			this.ledLabel.Location = new System.Drawing.Point(5, 12);
			this.ledLabel.Name = "ledLabel";
			this.ledLabel.Size = new System.Drawing.Size(55, 13);
			this.ledLabel.TabIndex = 49;
			this.ledLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xLed
			// 
			this.xLed.AntiAlias = true;
			this.xLed.BackColor = System.Drawing.Color.Black;
			this.xLed.BackPicture = null;
			this.xLed.BorderColor = System.Drawing.Color.DodgerBlue;
			this.xLed.BorderType = GMS.Instruments.Common.BevelTypeEnum.Inset;
			this.xLed.BorderWidth = 3;
			this.xLed.Digits = 3;
			this.xLed.LeadingZeros = true;
			this.xLed.Location = new System.Drawing.Point(15, 28);
			this.xLed.Name = "xLed";
			this.xLed.OffColor = System.Drawing.Color.Black;
			this.xLed.OnColor = System.Drawing.Color.Aqua;
			this.xLed.Size = new System.Drawing.Size(49, 28);
			this.xLed.Spacing = 3;
			this.xLed.Text = "xLed";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// LedDisplay
			// 
			this.Controls.Add(this.ledGB);
			this.Name = "LedDisplay";
			this.Size = new System.Drawing.Size(79, 63);
			this.ledGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			led1.Value = 0;
			// Stopping here makes each flash last a single tick.
			timer1.Stop();
		}

	}
}
