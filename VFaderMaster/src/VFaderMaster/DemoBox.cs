/*
 * Shows a small, fixed-size, always-on-top dialog that displays text supplied by the caller. The
 * constructor builds the controls and then replaces the label's placeholder text. The link label
 * opens the address stored in its Tag through the shell, and the button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AVFader;
using XYController;
using Presets;
using CodeProject.Dialog;

namespace VFaderMaster
{
	/// <summary>
	/// Summary description for DemoBox.
	/// </summary>
	public class DemoBox : System.Windows.Forms.Form
	{
		#region Variables

		private BitmapButton.BitmapButton bitmapButton1;
		private System.Windows.Forms.Label displayText;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		#endregion
		
		#region Methods
		/// <summary>
		/// InitializeComponent fills in placeholder text, so theText must be set after it.
		/// </summary>
		public DemoBox(string theText)
		{
			InitializeComponent();

			displayText.Text = theText;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this check is
				// what skips the call.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// SuspendLayout and ResumeLayout(false) bracket the setup, so layout is not redone after
		/// every property assignment.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DemoBox));
			this.bitmapButton1 = new BitmapButton.BitmapButton();
			this.displayText = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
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
			this.bitmapButton1.Location = new System.Drawing.Point(49, 127);
			this.bitmapButton1.Name = "bitmapButton1";
			this.bitmapButton1.OffsetPressedContent = true;
			this.bitmapButton1.Padding = 5;
			this.bitmapButton1.Size = new System.Drawing.Size(93, 23);
			this.bitmapButton1.StretchImage = false;
			this.bitmapButton1.TabIndex = 1;
			this.bitmapButton1.Text = "Close";
			this.bitmapButton1.TextDropShadow = false;
			this.bitmapButton1.Click += new System.EventHandler(this.bitmapButton1_Click);
			// 
			// displayText
			// 
			this.displayText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.displayText.ForeColor = System.Drawing.Color.Navy;
			this.displayText.Location = new System.Drawing.Point(22, 8);
			this.displayText.Name = "displayText";
			this.displayText.Size = new System.Drawing.Size(145, 51);
			this.displayText.TabIndex = 2;
			this.displayText.Text = "displayText";
			// 
			// linkLabel3
			// 
			this.linkLabel3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.linkLabel3.Location = new System.Drawing.Point(50, 98);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(90, 14);
			this.linkLabel3.TabIndex = 14;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Tag = "http://vfm-home.example/vfm.html";
			this.linkLabel3.Text = "VFM Home Page";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(2, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 27);
			this.label1.TabIndex = 15;
			this.label1.Text = "To upgrade to the  full version go to";
			// 
			// DemoBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(191, 159);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.displayText);
			this.Controls.Add(this.bitmapButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DemoBox";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void bitmapButton1_Click(object sender, System.EventArgs e)
		{
			// Close on a form shown modelessly also disposes it.
			this.Close();
		}

		private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The address comes from the label's Tag. Process.Start passes it to the shell, which
			// opens it with the default handler.
			System.Diagnostics.Process.Start(linkLabel3.Tag.ToString());
		}

		#endregion
	}
}
