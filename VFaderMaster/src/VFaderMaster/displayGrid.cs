/*
 * Shows a table of fader settings in a read-only grid window with a fixed column layout. The
 * constructor builds the designer controls, styles the grid through InitGrid, then sizes the form
 * to fit the grid. UpdateGrid binds a new table and reapplies the same style. When the window
 * closes, ImClosing tells the owner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace VFaderMaster
{
	/// <summary>
	/// Summary description for DisplayGridForm.
	/// </summary>
	public class displayGrid : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in InitializeComponent as disabled and read-only, so the grid can only be
		/// viewed.
		/// </summary>
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Occurs when closing
		/// </summary>
		[Description("Occurs when closing")]
		[Category("Action")]
		public event EventHandler ImClosing;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public displayGrid(DataTable dt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitGrid(dt);
			// With the designer size of 584 by 209, the form becomes 587 wide and 213 high.
			this.Width=dataGrid1.Width+3;
			this.Height=dataGrid1.Height+4;
		}
		private void InitGrid(DataTable dt) // Initialize DataGrid
		{
			dataGrid1.DataSource = dt;

			DataGridTableStyle ts1 = new DataGridTableStyle();
			// The style only takes effect when the bound table's TableName is "Main". Otherwise
			// the grid falls back to its default layout.
			ts1.MappingName="Main";
			ts1.ReadOnly=true;
			ts1.RowHeadersVisible=false;
			ts1.BackColor=System.Drawing.Color.WhiteSmoke;
			ts1.AlternatingBackColor=System.Drawing.Color.WhiteSmoke;
			ts1.HeaderBackColor=System.Drawing.Color.LightGray;

			// The column widths total 60+105+35+100+90+40+40+110 = 580, which fits the 584-wide
			// grid because row headers are hidden.
			DataGridTextBoxColumn TextCol1 = new DataGridTextBoxColumn();
			TextCol1.MappingName="ID";
			TextCol1.HeaderText="ID";
			TextCol1.Width=60;
			ts1.GridColumnStyles.Add(TextCol1);

			DataGridTextBoxColumn TextCol2 = new DataGridTextBoxColumn();
			TextCol2.MappingName="Function";
			TextCol2.HeaderText="Function";
			TextCol2.Width=105;
			ts1.GridColumnStyles.Add(TextCol2);

			DataGridTextBoxColumn TextCol3 = new DataGridTextBoxColumn();
			TextCol3.MappingName="MidiChannel";
			TextCol3.HeaderText="MIDI";
			TextCol3.Width=35;
			ts1.GridColumnStyles.Add(TextCol3);

			DataGridTextBoxColumn TextCol4 = new DataGridTextBoxColumn();
			TextCol4.MappingName="2ndByte";
			TextCol4.HeaderText="2ndByte";
			TextCol4.Width=100;
			ts1.GridColumnStyles.Add(TextCol4);

			DataGridTextBoxColumn TextCol5 = new DataGridTextBoxColumn();
			TextCol5.MappingName="3rdByte";
			TextCol5.HeaderText="3rdByte";
			TextCol5.Width=90;
			ts1.GridColumnStyles.Add(TextCol5);

			// Shows InitEnabled as a checkbox, so that column has to hold boolean-compatible
			// values.
			DataGridBoolColumn boolCol = new DataGridBoolColumn();
			boolCol.MappingName="InitEnabled";
			boolCol.HeaderText="Init";
			boolCol.Width=40;
			boolCol.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(boolCol);

			DataGridTextBoxColumn TextCol6 = new DataGridTextBoxColumn();
			TextCol6.MappingName="InitValue";
			TextCol6.HeaderText="Value";
			TextCol6.Width=40;
			ts1.GridColumnStyles.Add(TextCol6);

			DataGridTextBoxColumn TextCol7 = new DataGridTextBoxColumn();
			TextCol7.MappingName="Tag";
			TextCol7.HeaderText="Display";
			TextCol7.Width=110;
			ts1.GridColumnStyles.Add(TextCol7);

			// These assignments replace the colors set just after the style was created, so these
			// are the colors shown.
			ts1.HeaderBackColor=System.Drawing.Color.DarkBlue;
			ts1.HeaderForeColor=System.Drawing.Color.LightCyan;
			ts1.BackColor=System.Drawing.Color.PowderBlue;
			ts1.AlternatingBackColor=System.Drawing.Color.LightCyan;
			ts1.GridLineColor=System.Drawing.Color.Black;

			// UpdateGrid calls InitGrid again, so the old style is cleared first; otherwise a
			// second style with the mapping name "Main" would be added to the collection.
			dataGrid1.TableStyles.Clear();
			dataGrid1.TableStyles.Add(ts1);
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(displayGrid));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowNavigation = false;
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionText = "Fader Configuration";
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Enabled = false;
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.Navy;
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.White;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(584, 209);
			this.dataGrid1.TabIndex = 1;
			// 
			// displayGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 209);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "displayGrid";
			this.ShowInTaskbar = false;
			this.Text = "Fader Configuration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.displayGrid_Closing);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		public void UpdateGrid(DataTable dt)
		{
			InitGrid(dt);
			// Repaints the grid after the rebind.
			dataGrid1.Refresh();
		}
		private void displayGrid_Closing(object sender, System.ComponentModel.CancelEventArgs e) // Closure event handler
		{
			// Raised during Closing; the close is not cancelled, so the form still closes
			// afterwards.
			ImClosing(this, new EventArgs ()); // Message the main program that it's closed
		}
	}
}
