/*
 * Shows a borderless about dialog, with no taskbar entry, that lays a title, a notice and the
 * running assembly's version over a background image loaded from the form's resources; its single
 * button closes it. The constructor builds the controls first, then replaces the designer's
 * placeholder version text and switches the form to transparent, double-buffered painting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AVFader;
using XYController;
using Presets;

namespace VFaderMaster
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		#region Variables

		private BitmapButton.BitmapButton bitmapButton1;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		#endregion
		
		#region Methods
		public About()
		{
			InitializeComponent();

			// Set the form's version from the executing assembly.
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			versionLabel.Text = "Version : " + myAssembly.GetName().Version.ToString();

			// Make the lables transparent and ...
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			label1.BackColor = Color.Transparent;

			// ... make my form scream.
			this.SetStyle(ControlStyles.UserPaint,true);
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer are set together so the form paints
			// through an off-screen buffer in one pass, which cuts flicker behind the transparent
			// labels.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.bitmapButton1 = new BitmapButton.BitmapButton();
			this.versionLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bitmapButton1
			// 
			this.bitmapButton1.BackColor = System.Drawing.Color.Gainsboro;
			this.bitmapButton1.BorderColor = System.Drawing.Color.DarkBlue;
			this.bitmapButton1.FocusRectangleEnabled = false;
			this.bitmapButton1.ForeColor = System.Drawing.Color.Navy;
			this.bitmapButton1.Image = null;
			this.bitmapButton1.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.bitmapButton1.ImageBorderEnabled = true;
			this.bitmapButton1.ImageDropShadow = true;
			this.bitmapButton1.ImageFocused = null;
			this.bitmapButton1.ImageInactive = null;
			this.bitmapButton1.ImageMouseOver = null;
			this.bitmapButton1.ImageNormal = null;
			this.bitmapButton1.ImagePressed = null;
			this.bitmapButton1.InnerBorderColor = System.Drawing.Color.LightGray;
			this.bitmapButton1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.bitmapButton1.InnerBorderColor_MouseOver = System.Drawing.Color.DeepSkyBlue;
			this.bitmapButton1.Location = new System.Drawing.Point(451, 225);
			this.bitmapButton1.Name = "bitmapButton1";
			this.bitmapButton1.OffsetPressedContent = true;
			this.bitmapButton1.Padding = 5;
			this.bitmapButton1.Size = new System.Drawing.Size(93, 23);
			this.bitmapButton1.StretchImage = false;
			this.bitmapButton1.TabIndex = 0;
			this.bitmapButton1.Text = "Close";
			this.bitmapButton1.TextDropShadow = false;
			this.bitmapButton1.Click += new System.EventHandler(this.bitmapButton1_Click);
			// 
			// versionLabel
			// 
			this.versionLabel.BackColor = System.Drawing.Color.Transparent;
			this.versionLabel.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.versionLabel.ForeColor = System.Drawing.Color.Navy;
			this.versionLabel.Location = new System.Drawing.Point(424, 178);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(180, 25);
			this.versionLabel.TabIndex = 6;
			this.versionLabel.Text = "Version: 1.0.0.0";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Comic Sans MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(395, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(212, 36);
			this.label1.TabIndex = 8;
			this.label1.Text = "Virtual Fader Master";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Comic Sans MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Location = new System.Drawing.Point(411, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(186, 116);
			this.label2.TabIndex = 9;
			this.label2.Text = "This program copyright 2005 by Sample Audio Works.  All rights reserved.";
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(619, 263);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bitmapButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.Text = "Virtual Fader Master";
			this.ResumeLayout(false);

		}
		#endregion


		private void bitmapButton1_Click(object sender, System.EventArgs e)
		{
			// The form has no border or title bar, so this button is its visible way to be closed.
			this.Close();
		}
		#endregion
	}
}
