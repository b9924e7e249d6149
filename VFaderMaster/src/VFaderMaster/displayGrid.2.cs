/*
 * Shows a DataTable in a fixed-size window, in a disabled, read-only DataGrid whose columns come
 * from a custom table style. The constructor builds the controls and then binds the table.
 * UpdateGrid binds a new table and rebuilds the style. Closing the window raises ImClosing so the
 * owner can react.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data; 
using CodeProject.Dialog; 
using CBD;

namespace VFaderMaster 
{
	public class DisplayGrid : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.DataGrid dataGrid1;

		[Description("Occurs when closing")]
		[Category("Action")]
		public event EventHandler ImClosing; 

		public DisplayGrid(DataTable dt)
		{
			InitializeComponent();
			InitGrid(dt);
		}

		private void InitGrid(DataTable dt)
		{
			// datagrid		
			dataGrid1.DataSource = dt;			
			DataGridTableStyle tableStyle1 = new DataGridTableStyle();
			// The style applies only when the bound table's TableName is "Main". Each column style
			// below shows only if its MappingName matches a column name in that table.
			tableStyle1.MappingName = "Main";
			tableStyle1.ReadOnly = true;
			tableStyle1.RowHeadersVisible = false;
			tableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			tableStyle1.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
			tableStyle1.HeaderBackColor = System.Drawing.Color.LightGray;

			// The column widths add up to 580 pixels (60+105+35+100+90+40+40+110), which fits
			// inside the 583-pixel client width.
			DataGridTextBoxColumn tbC1 = new DataGridTextBoxColumn();
			tbC1.MappingName = "ID";
			tbC1.HeaderText = "ID";
			tbC1.Width = 60;
			tableStyle1.GridColumnStyles.Add(tbC1);

			DataGridTextBoxColumn tbC2 = new DataGridTextBoxColumn();			
			tbC2.MappingName = "Function";
			tbC2.HeaderText = "Function";
			tbC2.Width = 105;
			tableStyle1.GridColumnStyles.Add(tbC2);

			DataGridTextBoxColumn tbC3 = new DataGridTextBoxColumn();
			tbC3.MappingName = "MidiChannel";
			tbC3.HeaderText = "MIDI";
			tbC3.Width = 35;
			tableStyle1.GridColumnStyles.Add(tbC3);
			
			DataGridTextBoxColumn tbC4 = new DataGridTextBoxColumn();
			tbC4.MappingName = "2ndByte";
			tbC4.HeaderText = "2ndByte";
			tbC4.Width = 100;
			tableStyle1.GridColumnStyles.Add(tbC4);

			DataGridTextBoxColumn tbC5 = new DataGridTextBoxColumn();						
			tbC5.MappingName = "3rdByte";
			tbC5.HeaderText = "3rdByte";
			tbC5.Width = 90;
			tableStyle1.GridColumnStyles.Add(tbC5);

			// Shows the value as a checkbox, but it cannot be toggled because the grid is disabled
			// and read-only.
			DataGridBoolColumn tbC6 = new DataGridBoolColumn();
			tbC6.MappingName = "InitEnabled";
			tbC6.HeaderText = "Init";
			tbC6.Width = 40;
			tbC6.Alignment = HorizontalAlignment.Center;
			tableStyle1.GridColumnStyles.Add(tbC6);

			DataGridTextBoxColumn tbC7 = new DataGridTextBoxColumn();			
			tbC7.MappingName = "InitValue";
			tbC7.HeaderText = "Value";
			tbC7.Width = 40;			
			tableStyle1.GridColumnStyles.Add(tbC7);

			DataGridTextBoxColumn tbC8 = new DataGridTextBoxColumn();			
			tbC8.MappingName = "Tag";
			tbC8.HeaderText = "Display";
			tbC8.Width = 110;			
			tableStyle1.GridColumnStyles.Add(tbC8);
			
			// Clearing first stops repeated calls from UpdateGrid from adding a second style
			// mapped to "Main", which the TableStyles collection would reject with an exception.
			dataGrid1.TableStyles.Clear();
			dataGrid1.TableStyles.Add(tableStyle1);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DisplayGrid));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.BackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Enabled = false;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(712, 324);
			this.dataGrid1.TabIndex = 0;
			// 
			// displayGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(583, 189);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "displayGrid";
			this.Text = "VFM Display Grid";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.displayGrid_Closing);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void UpdateGrid(DataTable dt)
		{
			InitGrid(dt); 
			dataGrid1.Refresh(); 
		}

		/// <summary>
		/// Wired to Closing in InitializeComponent. It leaves Cancel unset, so the window still
		/// closes, and it raises ImClosing only when something has subscribed.
		/// </summary>
		private void displayGrid_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ImClosing != null)
				ImClosing(this, new EventArgs());
		}
	}
}
