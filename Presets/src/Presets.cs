/*
 * Keeps a table of integers with one row per host control and eight columns for the eight preset
 * slots. Clicking a slot button calls buttonPressed with the zero-based slot. In recall mode it
 * raises SetValue once for each control with that control's saved value. In store mode it raises
 * GetValue once for each control, writes each returned value into the table, and then shows a
 * confirmation box if EnableMessageBox is set. NumberofControls must be set first, because it
 * sizes the table, and the Recall/Store radio buttons pick the mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CodeProject.Dialog;

namespace Presets
{
	[System.Drawing.ToolboxBitmap(typeof(Presets), "Presets.bmp")]
	[Serializable()]
	public class Presets : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox mainBox;
		private XBitmapRadioButton.BitmapRadioButton recallButton;
		private XBitmapRadioButton.BitmapRadioButton storeButton;
		private BitmapButton.BitmapButton presetButton8;
		private BitmapButton.BitmapButton presetButton7;
		private BitmapButton.BitmapButton presetButton6;
		private BitmapButton.BitmapButton presetButton5;
		private BitmapButton.BitmapButton presetButton4;
		private BitmapButton.BitmapButton presetButton3;
		private BitmapButton.BitmapButton presetButton2;
		private BitmapButton.BitmapButton presetButton1;
		private string title;			// set title
		/// <summary>
		/// Row count used by every loop; only NumberofControls changes it, so assigning PresetData
		/// leaves it as it was.
		/// </summary>
		private int numberControls;		// number of controls to save

		/// <summary>
		/// Indexed as [control, slot], with slot 0 to 7; stays null until NumberofControls or
		/// PresetData is assigned.
		/// </summary>
		private int [,] presetData;

		/// <summary>
		/// An array assigned here must have at least NumberofControls rows and 8 columns, or the
		/// preset loops throw IndexOutOfRangeException.
		/// </summary>
		public int [,] PresetData 
		{ 
			get 
			{ 
				return presetData; 
			} 
			set 
			{ 
				// numberControls is not updated here, so the loops keep using the old count
				// against the new array.
				presetData = value; 
			}
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Presets()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Matches mainBox's 154 by 61 size from InitializeComponent; OnResize keeps it at this
			// size.
			Width = 154;
			Height = 61;

			// Set here as well because the DefaultValue attribute does not initialise the field.
			EnableMessageBox = true;
		}

		/// <summary>
		/// Raised once per control during a store; whatever the handlers leave in e.ControlValue is
		/// the value saved.
		/// </summary>
		[Description("Preset needs to retrieve value"), Category("Action")]
		public event MyGetValue GetValue;
		protected virtual void OnGetValue(ref PresetEventArgs e)
		{
			// With no handler attached, e.ControlValue keeps the 0 set by the PresetEventArgs
			// constructor, so a store with no subscriber zeroes the slot.
			if (GetValue != null)
				GetValue(this, ref e);
			// The write uses the indices held in e after the handlers run, so a handler that
			// changes ControlNumber or ButtonNumber redirects where the value is stored.
			presetData[e.ControlNumber, e.ButtonNumber] = e.ControlValue;
		}

		/// <summary>
		/// Raised once per control during a recall, carrying the saved value for that control and
		/// slot.
		/// </summary>
		[Description("Preset needs to set value"), Category("Action")]
		public event MySetValue SetValue;
		protected virtual void OnSetValue(PresetEventArgs e)
		{
			// This overwrites any ControlValue the caller put in e, so the stored slot value is
			// always what the handlers receive.
			e.ControlValue = presetData[e.ControlNumber, e.ButtonNumber];
			if (SetValue != null)
				SetValue(this, e);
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainBox = new System.Windows.Forms.GroupBox();
			this.presetButton8 = new BitmapButton.BitmapButton();
			this.presetButton7 = new BitmapButton.BitmapButton();
			this.presetButton6 = new BitmapButton.BitmapButton();
			this.presetButton5 = new BitmapButton.BitmapButton();
			this.presetButton4 = new BitmapButton.BitmapButton();
			this.presetButton3 = new BitmapButton.BitmapButton();
			this.presetButton2 = new BitmapButton.BitmapButton();
			this.presetButton1 = new BitmapButton.BitmapButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.storeButton = new XBitmapRadioButton.BitmapRadioButton();
			this.recallButton = new XBitmapRadioButton.BitmapRadioButton();
			this.mainBox.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainBox
			// 
			this.mainBox.Controls.Add(this.presetButton8);
			this.mainBox.Controls.Add(this.presetButton7);
			this.mainBox.Controls.Add(this.presetButton6);
			this.mainBox.Controls.Add(this.presetButton5);
			this.mainBox.Controls.Add(this.presetButton4);
			this.mainBox.Controls.Add(this.presetButton3);
			this.mainBox.Controls.Add(this.presetButton2);
			this.mainBox.Controls.Add(this.presetButton1);
			this.mainBox.Controls.Add(this.groupBox2);
			this.mainBox.Location = new System.Drawing.Point(0, 0);
			this.mainBox.Name = "mainBox";
			this.mainBox.Size = new System.Drawing.Size(154, 61);
			this.mainBox.TabIndex = 0;
			this.mainBox.TabStop = false;
			// 
			// presetButton8
			// 
			this.presetButton8.BackColor = System.Drawing.Color.LightGray;
			this.presetButton8.BorderColor = System.Drawing.Color.Black;
			this.presetButton8.FocusRectangleEnabled = false;
			this.presetButton8.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton8.Image = null;
			this.presetButton8.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton8.ImageBorderEnabled = true;
			this.presetButton8.ImageDropShadow = true;
			this.presetButton8.ImageFocused = null;
			this.presetButton8.ImageInactive = null;
			this.presetButton8.ImageMouseOver = null;
			this.presetButton8.ImageNormal = null;
			this.presetButton8.ImagePressed = null;
			this.presetButton8.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton8.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton8.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton8.Location = new System.Drawing.Point(64, 35);
			this.presetButton8.Name = "presetButton8";
			this.presetButton8.OffsetPressedContent = false;
			this.presetButton8.Padding = 5;
			this.presetButton8.Size = new System.Drawing.Size(17, 17);
			this.presetButton8.StretchImage = false;
			this.presetButton8.TabIndex = 40;
			this.presetButton8.Text = "8";
			this.presetButton8.TextDropShadow = false;
			this.presetButton8.Click += new System.EventHandler(this.presetButton8_Click);
			// 
			// presetButton7
			// 
			this.presetButton7.BackColor = System.Drawing.Color.LightGray;
			this.presetButton7.BorderColor = System.Drawing.Color.Black;
			this.presetButton7.FocusRectangleEnabled = false;
			this.presetButton7.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton7.Image = null;
			this.presetButton7.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton7.ImageBorderEnabled = true;
			this.presetButton7.ImageDropShadow = true;
			this.presetButton7.ImageFocused = null;
			this.presetButton7.ImageInactive = null;
			this.presetButton7.ImageMouseOver = null;
			this.presetButton7.ImageNormal = null;
			this.presetButton7.ImagePressed = null;
			this.presetButton7.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton7.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton7.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton7.Location = new System.Drawing.Point(44, 35);
			this.presetButton7.Name = "presetButton7";
			this.presetButton7.OffsetPressedContent = false;
			this.presetButton7.Padding = 5;
			this.presetButton7.Size = new System.Drawing.Size(17, 17);
			this.presetButton7.StretchImage = false;
			this.presetButton7.TabIndex = 39;
			this.presetButton7.Text = "7";
			this.presetButton7.TextDropShadow = false;
			this.presetButton7.Click += new System.EventHandler(this.presetButton7_Click);
			// 
			// presetButton6
			// 
			this.presetButton6.BackColor = System.Drawing.Color.LightGray;
			this.presetButton6.BorderColor = System.Drawing.Color.Black;
			this.presetButton6.FocusRectangleEnabled = false;
			this.presetButton6.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton6.Image = null;
			this.presetButton6.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton6.ImageBorderEnabled = true;
			this.presetButton6.ImageDropShadow = true;
			this.presetButton6.ImageFocused = null;
			this.presetButton6.ImageInactive = null;
			this.presetButton6.ImageMouseOver = null;
			this.presetButton6.ImageNormal = null;
			this.presetButton6.ImagePressed = null;
			this.presetButton6.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton6.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton6.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton6.Location = new System.Drawing.Point(24, 35);
			this.presetButton6.Name = "presetButton6";
			this.presetButton6.OffsetPressedContent = false;
			this.presetButton6.Padding = 5;
			this.presetButton6.Size = new System.Drawing.Size(17, 17);
			this.presetButton6.StretchImage = false;
			this.presetButton6.TabIndex = 38;
			this.presetButton6.Text = "6";
			this.presetButton6.TextDropShadow = false;
			this.presetButton6.Click += new System.EventHandler(this.presetButton6_Click);
			// 
			// presetButton5
			// 
			this.presetButton5.BackColor = System.Drawing.Color.LightGray;
			this.presetButton5.BorderColor = System.Drawing.Color.Black;
			this.presetButton5.FocusRectangleEnabled = false;
			this.presetButton5.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton5.Image = null;
			this.presetButton5.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton5.ImageBorderEnabled = true;
			this.presetButton5.ImageDropShadow = true;
			this.presetButton5.ImageFocused = null;
			this.presetButton5.ImageInactive = null;
			this.presetButton5.ImageMouseOver = null;
			this.presetButton5.ImageNormal = null;
			this.presetButton5.ImagePressed = null;
			this.presetButton5.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton5.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton5.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton5.Location = new System.Drawing.Point(4, 35);
			this.presetButton5.Name = "presetButton5";
			this.presetButton5.OffsetPressedContent = false;
			this.presetButton5.Padding = 5;
			this.presetButton5.Size = new System.Drawing.Size(17, 17);
			this.presetButton5.StretchImage = false;
			this.presetButton5.TabIndex = 37;
			this.presetButton5.Text = "5";
			this.presetButton5.TextDropShadow = false;
			this.presetButton5.Click += new System.EventHandler(this.presetButton5_Click);
			// 
			// presetButton4
			// 
			this.presetButton4.BackColor = System.Drawing.Color.LightGray;
			this.presetButton4.BorderColor = System.Drawing.Color.Black;
			this.presetButton4.FocusRectangleEnabled = false;
			this.presetButton4.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton4.Image = null;
			this.presetButton4.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton4.ImageBorderEnabled = true;
			this.presetButton4.ImageDropShadow = true;
			this.presetButton4.ImageFocused = null;
			this.presetButton4.ImageInactive = null;
			this.presetButton4.ImageMouseOver = null;
			this.presetButton4.ImageNormal = null;
			this.presetButton4.ImagePressed = null;
			this.presetButton4.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton4.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton4.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton4.Location = new System.Drawing.Point(64, 15);
			this.presetButton4.Name = "presetButton4";
			this.presetButton4.OffsetPressedContent = false;
			this.presetButton4.Padding = 5;
			this.presetButton4.Size = new System.Drawing.Size(17, 17);
			this.presetButton4.StretchImage = false;
			this.presetButton4.TabIndex = 36;
			this.presetButton4.Text = "4";
			this.presetButton4.TextDropShadow = false;
			this.presetButton4.Click += new System.EventHandler(this.presetButton4_Click);
			// 
			// presetButton3
			// 
			this.presetButton3.BackColor = System.Drawing.Color.LightGray;
			this.presetButton3.BorderColor = System.Drawing.Color.Black;
			this.presetButton3.FocusRectangleEnabled = false;
			this.presetButton3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton3.Image = null;
			this.presetButton3.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton3.ImageBorderEnabled = true;
			this.presetButton3.ImageDropShadow = true;
			this.presetButton3.ImageFocused = null;
			this.presetButton3.ImageInactive = null;
			this.presetButton3.ImageMouseOver = null;
			this.presetButton3.ImageNormal = null;
			this.presetButton3.ImagePressed = null;
			this.presetButton3.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton3.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton3.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton3.Location = new System.Drawing.Point(44, 15);
			this.presetButton3.Name = "presetButton3";
			this.presetButton3.OffsetPressedContent = false;
			this.presetButton3.Padding = 5;
			this.presetButton3.Size = new System.Drawing.Size(17, 17);
			this.presetButton3.StretchImage = false;
			this.presetButton3.TabIndex = 35;
			this.presetButton3.Text = "3";
			this.presetButton3.TextDropShadow = false;
			this.presetButton3.Click += new System.EventHandler(this.presetButton3_Click);
			// 
			// presetButton2
			// 
			this.presetButton2.BackColor = System.Drawing.Color.LightGray;
			this.presetButton2.BorderColor = System.Drawing.Color.Black;
			this.presetButton2.FocusRectangleEnabled = false;
			this.presetButton2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton2.Image = null;
			this.presetButton2.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton2.ImageBorderEnabled = true;
			this.presetButton2.ImageDropShadow = true;
			this.presetButton2.ImageFocused = null;
			this.presetButton2.ImageInactive = null;
			this.presetButton2.ImageMouseOver = null;
			this.presetButton2.ImageNormal = null;
			this.presetButton2.ImagePressed = null;
			this.presetButton2.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton2.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton2.Location = new System.Drawing.Point(24, 15);
			this.presetButton2.Name = "presetButton2";
			this.presetButton2.OffsetPressedContent = false;
			this.presetButton2.Padding = 5;
			this.presetButton2.Size = new System.Drawing.Size(17, 17);
			this.presetButton2.StretchImage = false;
			this.presetButton2.TabIndex = 34;
			this.presetButton2.Text = "2";
			this.presetButton2.TextDropShadow = false;
			this.presetButton2.Click += new System.EventHandler(this.presetButton2_Click);
			// 
			// presetButton1
			// 
			this.presetButton1.BackColor = System.Drawing.Color.LightGray;
			this.presetButton1.BorderColor = System.Drawing.Color.Black;
			this.presetButton1.FocusRectangleEnabled = false;
			this.presetButton1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.presetButton1.Image = null;
			this.presetButton1.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.presetButton1.ImageBorderEnabled = true;
			this.presetButton1.ImageDropShadow = true;
			this.presetButton1.ImageFocused = null;
			this.presetButton1.ImageInactive = null;
			this.presetButton1.ImageMouseOver = null;
			this.presetButton1.ImageNormal = null;
			this.presetButton1.ImagePressed = null;
			this.presetButton1.InnerBorderColor = System.Drawing.Color.Silver;
			this.presetButton1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.presetButton1.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.presetButton1.Location = new System.Drawing.Point(4, 15);
			this.presetButton1.Name = "presetButton1";
			this.presetButton1.OffsetPressedContent = false;
			this.presetButton1.Padding = 5;
			this.presetButton1.Size = new System.Drawing.Size(17, 17);
			this.presetButton1.StretchImage = false;
			this.presetButton1.TabIndex = 33;
			this.presetButton1.Text = "1";
			this.presetButton1.TextDropShadow = false;
			this.presetButton1.Click += new System.EventHandler(this.presetButton1_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.storeButton);
			this.groupBox2.Controls.Add(this.recallButton);
			this.groupBox2.Location = new System.Drawing.Point(84, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(65, 51);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// storeButton
			// 
			this.storeButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.storeButton.BorderColor = System.Drawing.Color.Black;
			this.storeButton.Checked = true;
			this.storeButton.FocusRectangleEnabled = false;
			this.storeButton.ForeColor = System.Drawing.Color.MidnightBlue;
			this.storeButton.Image = null;
			this.storeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.storeButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.storeButton.ImageBorderEnabled = true;
			this.storeButton.ImageDropShadow = true;
			this.storeButton.ImageFocused = null;
			this.storeButton.ImageInactive = null;
			this.storeButton.ImageMouseOver = null;
			this.storeButton.ImageNormal = null;
			this.storeButton.ImagePressed = null;
			this.storeButton.InnerBorderColor = System.Drawing.Color.Silver;
			this.storeButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.storeButton.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.storeButton.Location = new System.Drawing.Point(6, 29);
			this.storeButton.Name = "storeButton";
			this.storeButton.OffsetPressedContent = false;
			this.storeButton.Padding = 2;
			this.storeButton.Size = new System.Drawing.Size(52, 18);
			this.storeButton.StretchImage = false;
			this.storeButton.TabIndex = 2;
			this.storeButton.TabStop = true;
			this.storeButton.Text = "Store";
			this.storeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.storeButton.TextDropShadow = false;
			this.storeButton.CheckedChanged += new System.EventHandler(this.storeButton_CheckedChanged);
			// 
			// recallButton
			// 
			this.recallButton.BackColor = System.Drawing.Color.LightGray;
			this.recallButton.BorderColor = System.Drawing.Color.Black;
			this.recallButton.FocusRectangleEnabled = false;
			this.recallButton.ForeColor = System.Drawing.Color.MidnightBlue;
			this.recallButton.Image = null;
			this.recallButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.recallButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.recallButton.ImageBorderEnabled = true;
			this.recallButton.ImageDropShadow = true;
			this.recallButton.ImageFocused = null;
			this.recallButton.ImageInactive = null;
			this.recallButton.ImageMouseOver = null;
			this.recallButton.ImageNormal = null;
			this.recallButton.ImagePressed = null;
			this.recallButton.InnerBorderColor = System.Drawing.Color.Silver;
			this.recallButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.recallButton.InnerBorderColor_MouseOver = System.Drawing.Color.DodgerBlue;
			this.recallButton.Location = new System.Drawing.Point(6, 9);
			this.recallButton.Name = "recallButton";
			this.recallButton.OffsetPressedContent = false;
			this.recallButton.Padding = 2;
			this.recallButton.Size = new System.Drawing.Size(52, 18);
			this.recallButton.StretchImage = false;
			this.recallButton.TabIndex = 1;
			this.recallButton.Text = "Recall";
			this.recallButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.recallButton.TextDropShadow = false;
			this.recallButton.CheckedChanged += new System.EventHandler(this.recallButton_CheckedChanged);
			// 
			// Presets
			// 
			this.Controls.Add(this.mainBox);
			this.Name = "Presets";
			this.Size = new System.Drawing.Size(154, 61);
			this.mainBox.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		[Category("Appearance"), Description("Enable MessageBox on Save"), DefaultValue(true)]
		private bool enableMessageBox;

		public bool EnableMessageBox
		{
			set 
			{
				enableMessageBox = value;
			}
			get 
			{
				return enableMessageBox;
			}
		}

		private void recallButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the background colour shows recall mode; the text colour is left unchanged.
			if (recallButton.Checked)
			{
				recallButton.BackColor = System.Drawing.Color.WhiteSmoke;
			}
			else
			{
				recallButton.BackColor = System.Drawing.Color.LightGray;
			}
		}

		private void storeButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer sets storeButton checked before this handler is attached, so it runs
			// only on later toggles. When unchecked, store goes to Silver with black text, while
			// recall goes back to LightGray.
			if (storeButton.Checked)
			{
				storeButton.ForeColor = System.Drawing.Color.DarkBlue; 
				storeButton.BackColor = System.Drawing.Color.WhiteSmoke;
			}
			else
			{
				storeButton.ForeColor = System.Drawing.Color.Black;				
				storeButton.BackColor = System.Drawing.Color.Silver;
			}
		}

		protected override void OnResize(EventArgs e) 
		{
			base.OnResize (e);
			// The size is forced back after every resize so the fixed-position buttons always fit
			// inside mainBox.
			Width = 154;
			Height = 61;
			Invalidate();
		}

		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad (e);

		}

		// properties
		// title	

		public string Title
		{
			get { return title; }
			set 
			{
				// The caption set here lasts only until the next slot press, which replaces it
				// with title plus the slot number.
				title = value;
				mainBox.Text = title;
			}
		}


		/// <summary>
		/// buttonNumber is the zero-based slot (0 to 7). Store mode is the default because
		/// storeButton starts checked.
		/// </summary>
		public void buttonPressed(int buttonNumber)
		{
			// buttonNumber is not range-checked. With numberControls above zero, a value outside 0
			// to 7 throws IndexOutOfRangeException at the first array access, after the caption
			// has already changed.
			int i;
			
			// preset display
			// Slots are shown one-based, so slot 0 under title "Mix" displays "Mix 1".
			mainBox.Text = title + " " + (buttonNumber+1).ToString();
			// preset display

			if (recallButton.Checked) 
			{
				// Controls are visited from 0 upward, and OnSetValue rereads presetData for each
				// one, so handlers get the values in control order.
				for (i=0; i<numberControls; i++) 
				{
					PresetEventArgs e = new PresetEventArgs(i, buttonNumber);
					e.ControlValue = presetData[i, buttonNumber];
					OnSetValue(e);
				}  
			}
			else 
			{
				// Store mode asks the host for each control's value in turn, from control 0 up to
				// numberControls - 1.
				for (i=0; i<numberControls; i++) 
				{
					PresetEventArgs e = new PresetEventArgs(i, buttonNumber);
					OnGetValue(ref e);
					// This second write uses the original i and buttonNumber. If a handler changed
					// the indices in e, both the redirected entry written by OnGetValue and this
					// entry receive the value.
					presetData[i, buttonNumber] = e.ControlValue;
				}  
				
				// The dialog appears only after every control has been saved, so cancelling it
				// cannot undo the store.
				if (EnableMessageBox)
				{
		
						// preset display
						MsgBox.Show("Preset " + (buttonNumber+1).ToString() + " saved", "Preset", MessageBoxButtons.OK, MessageBoxIcon.Information);
		
						// preset display END
				}

			}
		}




		/// <summary>
		/// Each handler passes its button's label minus one; for example, presetButton8 passes 7,
		/// the last column.
		/// </summary>
		private void presetButton1_Click(object sender, System.EventArgs e)
		{			
			buttonPressed (0);	
		}

		private void presetButton2_Click(object sender, System.EventArgs e)
		{
			buttonPressed (1);
		}

		private void presetButton3_Click(object sender, System.EventArgs e)
		{
			buttonPressed (2);
		}

		private void presetButton4_Click(object sender, System.EventArgs e)
		{
			buttonPressed (3);
		}

		private void presetButton5_Click(object sender, System.EventArgs e)
		{
			buttonPressed (4);
		}

		private void presetButton6_Click(object sender, System.EventArgs e)
		{
			buttonPressed (5);
		}

		private void presetButton7_Click(object sender, System.EventArgs e)
		{
			buttonPressed (6);
		}

		private void presetButton8_Click(object sender, System.EventArgs e)
		{
			buttonPressed (7);
		}

		// numberControls
		public int NumberofControls
		{
			get
			{ 
				return numberControls; 
			}
			set
			{
				numberControls = value;
				// Reassigning discards every saved preset. A negative count throws
				// OverflowException. Until this is set, presetData is null, but the loops over
				// numberControls do not run while it is zero.
				presetData = new int[numberControls,8];			// 8 preset buttons
			}
		}

		/// <summary>
		/// This clears the values but keeps the array and its dimensions.
		/// </summary>
		public void Reset() 
		{
			// Only the first numberControls rows are cleared, so extra rows in a larger array
			// assigned through PresetData keep their values.
			for (int i=0; i<numberControls; i++) 
			{
				for (int j=0;j<8;j++) 
				{
					presetData[i,j] = 0;
				}
			}

		}

	}
	
	/// <summary>
	/// One instance is made for each control on each slot press.
	/// </summary>
	public class PresetEventArgs: System.EventArgs
	{
		/// <summary>
		/// Both of these are public fields, so handlers can write them directly as well as through
		/// the properties.
		/// </summary>
		public int controlNumber;				// the control number that is calling the event
		public int controlValue;		        // the value from the control calling the event
		private int buttonNumber;				// the preset button that was pressed

		public int ControlNumber 
		{ get{ return controlNumber; } 
			set{ controlNumber = value; }}
		public int ControlValue
		{ get{ return controlValue; } 
			set{ controlValue = value; }}
		public int ButtonNumber
		{ get{ return buttonNumber; } 
			set{ buttonNumber = value; }}

		/// <summary>
		/// cn selects the presetData row and bn selects the column.
		/// </summary>
		public PresetEventArgs(int cn, int bn)
		{
			ControlNumber = cn;
			ButtonNumber = bn;
			ControlValue = 0;
		}

	}
	
		/// <summary>
		/// e is passed by ref so a handler could replace the whole args object. The stored value is
		/// read from that object.
		/// </summary>
		public delegate void MyGetValue(object sender, ref PresetEventArgs e);

		/// <summary>
		/// PresetEventArgs is a class, so a handler's changes to e are visible to the caller even
		/// without ref.
		/// </summary>
		public delegate void MySetValue(object sender, PresetEventArgs e);
	}
