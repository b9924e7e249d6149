/*
 * Runs a MIDI controller window: ten Fader entries (eight sliders, then the X and Y axes of the XY
 * pad) are paired by index with ten LED displays. At construction the settings file, or a default
 * table, is loaded and each table row is applied to its Fader's message; then the saved output
 * device is opened, the MIDI Output menu and Fader Setup box are filled, and controls with an
 * enabled init value are moved. A moved control goes through Send, which builds the data bytes
 * with DataByte and sends a ChannelMessage. Setup box edits are written into the table row and
 * applied again, with the loading flag stopping writes while the box is being filled. On closing,
 * the preset banks and configuration are written back to the settings file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using Multimedia.Midi;
using CBD;

namespace VFaderMaster
{
	/// <summary>
	/// The main window: eight faders and the XY pad send their Fader's MIDI message, the LED
	/// displays show the values, two preset banks store and recall them, and each Fader's
	/// message is set up in the Fader Setup box.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Variables

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem viewMenu;
		private System.Windows.Forms.MenuItem configMenu;
		private System.Windows.Forms.MenuItem midiMenu;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem aboutMenu;
		private AVFader.AVFader fader1;
		private AVFader.AVFader fader2;
		private AVFader.AVFader fader3;
		private AVFader.AVFader fader4;
		private AVFader.AVFader fader5;
		private AVFader.AVFader fader6;
		private AVFader.AVFader fader7;
		private AVFader.AVFader fader8;
		private XYController.XYController xyController1;
		private XLedDisplay.LedDisplay ledDisplay1;
		private XLedDisplay.LedDisplay ledDisplay2;
		private XLedDisplay.LedDisplay ledDisplay3;
		private XLedDisplay.LedDisplay ledDisplay4;
		private XLedDisplay.LedDisplay ledDisplay5;
		private XLedDisplay.LedDisplay ledDisplay6;
		private XLedDisplay.LedDisplay ledDisplay7;
		private XLedDisplay.LedDisplay ledDisplay8;
		private XLedDisplay.LedDisplay ledDisplayX;
		private XLedDisplay.LedDisplay ledDisplayY;
		private Presets.Presets faderPresets;
		private Presets.Presets xyPresets;
		private System.Windows.Forms.GroupBox editBox;
		private System.Windows.Forms.Label faderLabel;
		private System.Windows.Forms.ComboBox faderCombo;
		private System.Windows.Forms.Label functionLabel;
		private System.Windows.Forms.ComboBox functionCombo;
		private System.Windows.Forms.Label channelLabel;
		private System.Windows.Forms.ComboBox channelCombo;
		private System.Windows.Forms.Label tagLabel;
		private System.Windows.Forms.TextBox tagText;
		private System.Windows.Forms.Label byte2Label;
		private System.Windows.Forms.ComboBox byte2Combo;
		private System.Windows.Forms.Label byte3Label;
		private System.Windows.Forms.ComboBox byte3Combo;
		private System.Windows.Forms.CheckBox initCheck;
		private System.Windows.Forms.NumericUpDown initValue;
		private System.ComponentModel.Container components = null;

		// The settings file lives beside the program.
		private static readonly string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VFaderMaster.dat");

		// The command for each function, in FunctionData.FunctionIDs order.
		private static readonly ChannelCommand[] commands = { ChannelCommand.NoteOff, ChannelCommand.NoteOn,
			ChannelCommand.ControlChange, ChannelCommand.ProgramChange, ChannelCommand.ChannelPressure, ChannelCommand.PitchWheel };
		/// <summary>
		/// Prefix for each display's ControllerID text, indexed by function id like commands.
		/// </summary>
		private static readonly string[] shortNames = { "NOff", "NOn", "CC", "PC", "AT", "PW" };

		private FunctionData functionData = new FunctionData();
		private ChannelData channelData = new ChannelData();
		private ControllerData controllerData = new ControllerData();
		private AllValues allValues = new AllValues();
		private FaderValue faderValue = new FaderValue();
		// The pick-lists for the 2nd and 3rd bytes, in FunctionData.FunctionIDs order.
		private GridInitData[] gridData;

		// Fader1 to Fader8, then X and Y, in Fader.FaderIDs order; the same for the displays.
		private Fader[] faders;
		private XLedDisplay.LedDisplay[] displays;
		private Storage storage;
		private OutputDevice outDevice;
		/// <summary>
		/// The open configuration window, or null; editor_Changed refreshes it and grid_ImClosing
		/// clears it.
		/// </summary>
		private displayGrid grid;
		// Set while the Fader Setup box is being filled, so that its change events write nothing.
		private bool loading;

		#endregion

		#region Methods
		public MainForm()
		{
			InitializeComponent();

			functionData.InitData();
			channelData.InitData();
			controllerData.InitData();
			allValues.InitData();
			faderValue.InitData();
			// Indexed by function id; entry 2 (Control Change) takes its 2nd byte from the
			// controller list and its 3rd from the moved-value list, so a Control Change carries a
			// controller number and then the moved value.
			gridData = new GridInitData[] {
				new GridInitData(allValues, faderValue),
				new GridInitData(allValues, faderValue),
				new GridInitData(controllerData, faderValue),
				new GridInitData(faderValue, allValues),
				new GridInitData(faderValue, allValues),
				new GridInitData(allValues, faderValue) };

			// X and Y have no slider, so their entries are null; MoveControl and
			// fader_ValueChanged tell the pad axes apart by this null.
			AVFader.AVFader[] avFaders = { fader1, fader2, fader3, fader4, fader5, fader6, fader7, fader8, null, null };
			displays = new XLedDisplay.LedDisplay[] { ledDisplay1, ledDisplay2, ledDisplay3, ledDisplay4, ledDisplay5,
				ledDisplay6, ledDisplay7, ledDisplay8, ledDisplayX, ledDisplayY };
			faders = new Fader[avFaders.Length];
			for (int i = 0; i < faders.Length; i++)
				faders[i] = new Fader(avFaders[i]);

			// Must come after faders and displays exist, since ApplyRow writes both, and before
			// the menu, which reads storage.midiOutput.
			LoadSettings();

			// Items are added in device order to an empty menu, so each item's Index is its device
			// number, which outputMenu_Click relies on.
			for (int i = 0; i < OutputDevice.DeviceCount; i++)
			{
				MenuItem item = new MenuItem(i.ToString(), new System.EventHandler(this.outputMenu_Click));
				item.RadioCheck = true;
				item.Checked = (i == storage.midiOutput);
				midiMenu.MenuItems.Add(item);
			}

			// Filling a combo selects an entry and raises its change event; without the flag
			// editor_Changed would index Rows with faderCombo still at -1.
			loading = true;
			faderCombo.Items.AddRange(Enum.GetNames(typeof(Fader.FaderIDs)));
			FillList(functionCombo, functionData, "");
			FillList(channelCombo, channelData, "");
			loading = false;
			// Raises faderCombo_SelectedIndexChanged, which fills the Setup box from row 0.
			faderCombo.SelectedIndex = 0;

			// Runs last so the output device is open before any message is sent; a slider already
			// at its init value raises no ValueChanged and sends nothing.
			for (int i = 0; i < faders.Length; i++)
			{
				if (faders[i].InitEnabled)
					MoveControl(i, faders[i].InitValue);
			}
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.viewMenu = new System.Windows.Forms.MenuItem();
			this.configMenu = new System.Windows.Forms.MenuItem();
			this.midiMenu = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.aboutMenu = new System.Windows.Forms.MenuItem();
			this.fader1 = new AVFader.AVFader();
			this.fader2 = new AVFader.AVFader();
			this.fader3 = new AVFader.AVFader();
			this.fader4 = new AVFader.AVFader();
			this.fader5 = new AVFader.AVFader();
			this.fader6 = new AVFader.AVFader();
			this.fader7 = new AVFader.AVFader();
			this.fader8 = new AVFader.AVFader();
			this.xyController1 = new XYController.XYController();
			this.ledDisplay1 = new XLedDisplay.LedDisplay();
			this.ledDisplay2 = new XLedDisplay.LedDisplay();
			this.ledDisplay3 = new XLedDisplay.LedDisplay();
			this.ledDisplay4 = new XLedDisplay.LedDisplay();
			this.ledDisplay5 = new XLedDisplay.LedDisplay();
			this.ledDisplay6 = new XLedDisplay.LedDisplay();
			this.ledDisplay7 = new XLedDisplay.LedDisplay();
			this.ledDisplay8 = new XLedDisplay.LedDisplay();
			this.ledDisplayX = new XLedDisplay.LedDisplay();
			this.ledDisplayY = new XLedDisplay.LedDisplay();
			this.faderPresets = new Presets.Presets();
			this.xyPresets = new Presets.Presets();
			this.editBox = new System.Windows.Forms.GroupBox();
			this.faderLabel = new System.Windows.Forms.Label();
			this.faderCombo = new System.Windows.Forms.ComboBox();
			this.functionLabel = new System.Windows.Forms.Label();
			this.functionCombo = new System.Windows.Forms.ComboBox();
			this.channelLabel = new System.Windows.Forms.Label();
			this.channelCombo = new System.Windows.Forms.ComboBox();
			this.tagLabel = new System.Windows.Forms.Label();
			this.tagText = new System.Windows.Forms.TextBox();
			this.byte2Label = new System.Windows.Forms.Label();
			this.byte2Combo = new System.Windows.Forms.ComboBox();
			this.byte3Label = new System.Windows.Forms.Label();
			this.byte3Combo = new System.Windows.Forms.ComboBox();
			this.initCheck = new System.Windows.Forms.CheckBox();
			this.initValue = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.fader1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fader8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.initValue)).BeginInit();
			this.editBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.viewMenu,
				this.midiMenu,
				this.helpMenu});
			// 
			// viewMenu
			// 
			this.viewMenu.Index = 0;
			this.viewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.configMenu});
			this.viewMenu.Text = "&View";
			// 
			// configMenu
			// 
			this.configMenu.Index = 0;
			this.configMenu.Text = "&Configuration";
			this.configMenu.Click += new System.EventHandler(this.configMenu_Click);
			// 
			// midiMenu
			// 
			this.midiMenu.Index = 1;
			this.midiMenu.Text = "&MIDI Output";
			// 
			// helpMenu
			// 
			this.helpMenu.Index = 2;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.aboutMenu});
			this.helpMenu.Text = "&Help";
			// 
			// aboutMenu
			// 
			this.aboutMenu.Index = 0;
			this.aboutMenu.Text = "&About";
			this.aboutMenu.Click += new System.EventHandler(this.aboutMenu_Click);
			// 
			// fader1
			// 
			this.fader1.Location = new System.Drawing.Point(25, 76);
			this.fader1.Name = "fader1";
			this.fader1.Size = new System.Drawing.Size(45, 180);
			this.fader1.TabIndex = 0;
			this.fader1.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader2
			// 
			this.fader2.Location = new System.Drawing.Point(110, 76);
			this.fader2.Name = "fader2";
			this.fader2.Size = new System.Drawing.Size(45, 180);
			this.fader2.TabIndex = 1;
			this.fader2.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader3
			// 
			this.fader3.Location = new System.Drawing.Point(195, 76);
			this.fader3.Name = "fader3";
			this.fader3.Size = new System.Drawing.Size(45, 180);
			this.fader3.TabIndex = 2;
			this.fader3.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader4
			// 
			this.fader4.Location = new System.Drawing.Point(280, 76);
			this.fader4.Name = "fader4";
			this.fader4.Size = new System.Drawing.Size(45, 180);
			this.fader4.TabIndex = 3;
			this.fader4.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader5
			// 
			this.fader5.Location = new System.Drawing.Point(365, 76);
			this.fader5.Name = "fader5";
			this.fader5.Size = new System.Drawing.Size(45, 180);
			this.fader5.TabIndex = 4;
			this.fader5.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader6
			// 
			this.fader6.Location = new System.Drawing.Point(450, 76);
			this.fader6.Name = "fader6";
			this.fader6.Size = new System.Drawing.Size(45, 180);
			this.fader6.TabIndex = 5;
			this.fader6.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader7
			// 
			this.fader7.Location = new System.Drawing.Point(535, 76);
			this.fader7.Name = "fader7";
			this.fader7.Size = new System.Drawing.Size(45, 180);
			this.fader7.TabIndex = 6;
			this.fader7.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// fader8
			// 
			this.fader8.Location = new System.Drawing.Point(620, 76);
			this.fader8.Name = "fader8";
			this.fader8.Size = new System.Drawing.Size(45, 180);
			this.fader8.TabIndex = 7;
			this.fader8.ValueChanged += new System.EventHandler(this.fader_ValueChanged);
			// 
			// xyController1
			// 
			this.xyController1.Location = new System.Drawing.Point(700, 76);
			this.xyController1.Name = "xyController1";
			this.xyController1.Size = new System.Drawing.Size(164, 180);
			this.xyController1.TabIndex = 8;
			this.xyController1.XMax = 127;
			this.xyController1.YMax = 127;
			this.xyController1.XValueChanged += new System.EventHandler(this.xyController1_XValueChanged);
			this.xyController1.YValueChanged += new System.EventHandler(this.xyController1_YValueChanged);
			// 
			// ledDisplay1
			// 
			this.ledDisplay1.Location = new System.Drawing.Point(8, 8);
			this.ledDisplay1.Name = "ledDisplay1";
			this.ledDisplay1.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay1.TabIndex = 10;
			// 
			// ledDisplay2
			// 
			this.ledDisplay2.Location = new System.Drawing.Point(93, 8);
			this.ledDisplay2.Name = "ledDisplay2";
			this.ledDisplay2.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay2.TabIndex = 11;
			// 
			// ledDisplay3
			// 
			this.ledDisplay3.Location = new System.Drawing.Point(178, 8);
			this.ledDisplay3.Name = "ledDisplay3";
			this.ledDisplay3.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay3.TabIndex = 12;
			// 
			// ledDisplay4
			// 
			this.ledDisplay4.Location = new System.Drawing.Point(263, 8);
			this.ledDisplay4.Name = "ledDisplay4";
			this.ledDisplay4.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay4.TabIndex = 13;
			// 
			// ledDisplay5
			// 
			this.ledDisplay5.Location = new System.Drawing.Point(348, 8);
			this.ledDisplay5.Name = "ledDisplay5";
			this.ledDisplay5.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay5.TabIndex = 14;
			// 
			// ledDisplay6
			// 
			this.ledDisplay6.Location = new System.Drawing.Point(433, 8);
			this.ledDisplay6.Name = "ledDisplay6";
			this.ledDisplay6.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay6.TabIndex = 15;
			// 
			// ledDisplay7
			// 
			this.ledDisplay7.Location = new System.Drawing.Point(518, 8);
			this.ledDisplay7.Name = "ledDisplay7";
			this.ledDisplay7.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay7.TabIndex = 16;
			// 
			// ledDisplay8
			// 
			this.ledDisplay8.Location = new System.Drawing.Point(603, 8);
			this.ledDisplay8.Name = "ledDisplay8";
			this.ledDisplay8.Size = new System.Drawing.Size(79, 63);
			this.ledDisplay8.TabIndex = 17;
			// 
			// ledDisplayX
			// 
			this.ledDisplayX.Location = new System.Drawing.Point(700, 8);
			this.ledDisplayX.Name = "ledDisplayX";
			this.ledDisplayX.Size = new System.Drawing.Size(79, 63);
			this.ledDisplayX.TabIndex = 18;
			// 
			// ledDisplayY
			// 
			this.ledDisplayY.Location = new System.Drawing.Point(785, 8);
			this.ledDisplayY.Name = "ledDisplayY";
			this.ledDisplayY.Size = new System.Drawing.Size(79, 63);
			this.ledDisplayY.TabIndex = 19;
			// 
			// faderPresets
			// 
			this.faderPresets.Location = new System.Drawing.Point(8, 264);
			this.faderPresets.Name = "faderPresets";
			this.faderPresets.NumberofControls = 8;
			this.faderPresets.TabIndex = 20;
			this.faderPresets.Title = "Fader Presets";
			this.faderPresets.GetValue += new Presets.MyGetValue(this.faderPresets_GetValue);
			this.faderPresets.SetValue += new Presets.MySetValue(this.faderPresets_SetValue);
			// 
			// xyPresets
			// 
			this.xyPresets.Location = new System.Drawing.Point(710, 264);
			this.xyPresets.Name = "xyPresets";
			this.xyPresets.NumberofControls = 2;
			this.xyPresets.TabIndex = 21;
			this.xyPresets.Title = "XY Presets";
			this.xyPresets.GetValue += new Presets.MyGetValue(this.xyPresets_GetValue);
			this.xyPresets.SetValue += new Presets.MySetValue(this.xyPresets_SetValue);
			// 
			// editBox
			// 
			this.editBox.Controls.Add(this.faderLabel);
			this.editBox.Controls.Add(this.faderCombo);
			this.editBox.Controls.Add(this.functionLabel);
			this.editBox.Controls.Add(this.functionCombo);
			this.editBox.Controls.Add(this.channelLabel);
			this.editBox.Controls.Add(this.channelCombo);
			this.editBox.Controls.Add(this.tagLabel);
			this.editBox.Controls.Add(this.tagText);
			this.editBox.Controls.Add(this.byte2Label);
			this.editBox.Controls.Add(this.byte2Combo);
			this.editBox.Controls.Add(this.byte3Label);
			this.editBox.Controls.Add(this.byte3Combo);
			this.editBox.Controls.Add(this.initCheck);
			this.editBox.Controls.Add(this.initValue);
			this.editBox.ForeColor = System.Drawing.Color.Navy;
			this.editBox.Location = new System.Drawing.Point(170, 258);
			this.editBox.Name = "editBox";
			this.editBox.Size = new System.Drawing.Size(522, 70);
			this.editBox.TabIndex = 22;
			this.editBox.TabStop = false;
			this.editBox.Text = "Fader Setup";
			// 
			// faderLabel
			// 
			this.faderLabel.Location = new System.Drawing.Point(6, 19);
			this.faderLabel.Name = "faderLabel";
			this.faderLabel.Size = new System.Drawing.Size(36, 13);
			this.faderLabel.Text = "Fader";
			// 
			// faderCombo
			// 
			this.faderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.faderCombo.Location = new System.Drawing.Point(42, 16);
			this.faderCombo.Name = "faderCombo";
			this.faderCombo.Size = new System.Drawing.Size(72, 21);
			this.faderCombo.TabIndex = 0;
			this.faderCombo.SelectedIndexChanged += new System.EventHandler(this.faderCombo_SelectedIndexChanged);
			// 
			// functionLabel
			// 
			this.functionLabel.Location = new System.Drawing.Point(120, 19);
			this.functionLabel.Name = "functionLabel";
			this.functionLabel.Size = new System.Drawing.Size(50, 13);
			this.functionLabel.Text = "Function";
			// 
			// functionCombo
			// 
			this.functionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.functionCombo.Location = new System.Drawing.Point(170, 16);
			this.functionCombo.Name = "functionCombo";
			this.functionCombo.Size = new System.Drawing.Size(120, 21);
			this.functionCombo.TabIndex = 1;
			this.functionCombo.SelectedIndexChanged += new System.EventHandler(this.functionCombo_SelectedIndexChanged);
			// 
			// channelLabel
			// 
			this.channelLabel.Location = new System.Drawing.Point(296, 19);
			this.channelLabel.Name = "channelLabel";
			this.channelLabel.Size = new System.Drawing.Size(46, 13);
			this.channelLabel.Text = "Channel";
			// 
			// channelCombo
			// 
			this.channelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.channelCombo.Location = new System.Drawing.Point(342, 16);
			this.channelCombo.Name = "channelCombo";
			this.channelCombo.Size = new System.Drawing.Size(44, 21);
			this.channelCombo.TabIndex = 2;
			this.channelCombo.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// tagLabel
			// 
			this.tagLabel.Location = new System.Drawing.Point(392, 19);
			this.tagLabel.Name = "tagLabel";
			this.tagLabel.Size = new System.Drawing.Size(42, 13);
			this.tagLabel.Text = "Display";
			// 
			// tagText
			// 
			this.tagText.Location = new System.Drawing.Point(434, 16);
			this.tagText.Name = "tagText";
			this.tagText.Size = new System.Drawing.Size(82, 20);
			this.tagText.TabIndex = 3;
			this.tagText.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// byte2Label
			// 
			this.byte2Label.Location = new System.Drawing.Point(6, 45);
			this.byte2Label.Name = "byte2Label";
			this.byte2Label.Size = new System.Drawing.Size(50, 13);
			this.byte2Label.Text = "2nd Byte";
			// 
			// byte2Combo
			// 
			this.byte2Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.byte2Combo.Location = new System.Drawing.Point(56, 42);
			this.byte2Combo.Name = "byte2Combo";
			this.byte2Combo.Size = new System.Drawing.Size(150, 21);
			this.byte2Combo.TabIndex = 4;
			this.byte2Combo.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// byte3Label
			// 
			this.byte3Label.Location = new System.Drawing.Point(212, 45);
			this.byte3Label.Name = "byte3Label";
			this.byte3Label.Size = new System.Drawing.Size(50, 13);
			this.byte3Label.Text = "3rd Byte";
			// 
			// byte3Combo
			// 
			this.byte3Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.byte3Combo.Location = new System.Drawing.Point(262, 42);
			this.byte3Combo.Name = "byte3Combo";
			this.byte3Combo.Size = new System.Drawing.Size(110, 21);
			this.byte3Combo.TabIndex = 5;
			this.byte3Combo.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// initCheck
			// 
			this.initCheck.Location = new System.Drawing.Point(384, 42);
			this.initCheck.Name = "initCheck";
			this.initCheck.Size = new System.Drawing.Size(44, 21);
			this.initCheck.TabIndex = 6;
			this.initCheck.Text = "Init";
			this.initCheck.CheckedChanged += new System.EventHandler(this.editor_Changed);
			// 
			// initValue
			// 
			this.initValue.Location = new System.Drawing.Point(434, 42);
			this.initValue.Maximum = new decimal(new int[] {
				127,
				0,
				0,
				0});
			this.initValue.Name = "initValue";
			this.initValue.Size = new System.Drawing.Size(50, 20);
			this.initValue.TabIndex = 7;
			this.initValue.ValueChanged += new System.EventHandler(this.editor_Changed);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(872, 334);
			this.Controls.Add(this.fader1);
			this.Controls.Add(this.fader2);
			this.Controls.Add(this.fader3);
			this.Controls.Add(this.fader4);
			this.Controls.Add(this.fader5);
			this.Controls.Add(this.fader6);
			this.Controls.Add(this.fader7);
			this.Controls.Add(this.fader8);
			this.Controls.Add(this.xyController1);
			this.Controls.Add(this.ledDisplay1);
			this.Controls.Add(this.ledDisplay2);
			this.Controls.Add(this.ledDisplay3);
			this.Controls.Add(this.ledDisplay4);
			this.Controls.Add(this.ledDisplay5);
			this.Controls.Add(this.ledDisplay6);
			this.Controls.Add(this.ledDisplay7);
			this.Controls.Add(this.ledDisplay8);
			this.Controls.Add(this.ledDisplayX);
			this.Controls.Add(this.ledDisplayY);
			this.Controls.Add(this.faderPresets);
			this.Controls.Add(this.xyPresets);
			this.Controls.Add(this.editBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "Virtual Fader Master";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.fader1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fader8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.initValue)).EndInit();
			this.editBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Reads the settings file if there is one, else starts from the default table, and opens
		/// the saved MIDI output.
		/// </summary>
		private void LoadSettings()
		{
			storage = new Storage();
			if (File.Exists(settingsFile))
			{
				using (Stream stream = File.OpenRead(settingsFile))
				{
					// The file's Storage replaces the fresh one; the preset banks are only
					// restored when a file exists.
					storage = (Storage)new BinaryFormatter().Deserialize(stream);
				}
				faderPresets.PresetData = storage.faderPresets;
				xyPresets.PresetData = storage.xyPresets;
			}
			// Whenever no table came with the storage, the default one is built, so every Rows[i]
			// lookup below finds a row.
			if (storage.theTable == null)
				storage.theTable = NewTable();
			for (int i = 0; i < faders.Length; i++)
				ApplyRow(i);
			// Opened after loading so the saved device index is used.
			outDevice = new OutputDevice(storage.midiOutput);
		}

		/// <summary>
		/// The default configuration: each Fader sends a Control Change on MIDI channel 1, to the
		/// controller numbered by its position from 1, with the fader's value.
		/// </summary>
		private DataTable NewTable()
		{
			DataTable dt = new DataTable("Main");
			// Columns without a type hold strings; only InitEnabled and InitValue are typed, which
			// the casts in ApplyRow and faderCombo_SelectedIndexChanged depend on.
			dt.Columns.Add("ID");
			dt.Columns.Add("Function");
			dt.Columns.Add("MidiChannel");
			dt.Columns.Add("2ndByte");
			dt.Columns.Add("3rdByte");
			dt.Columns.Add("InitEnabled", typeof(bool));
			dt.Columns.Add("InitValue", typeof(int));
			dt.Columns.Add("Tag");
			for (int i = 0; i < faders.Length; i++)
			{
				string id = ((Fader.FaderIDs)i).ToString();
				// For i = 2 the row is Fader3, Control Change, the channel with id 0, controller
				// id 3, the moved value, init off, tag Fader3, and ApplyRow then shows "CC 3".
				dt.Rows.Add(new object[] { id, functionData.KeyFromId((int)FunctionData.FunctionIDs.ControlChange),
					channelData.KeyFromId(0), controllerData.KeyFromId(i + 1), faderValue.KeyFromId(-1), false, 0, id });
			}
			return dt;
		}

		/// <summary>
		/// Sets Fader i and its display from its row of the table, through the pick-lists.
		/// </summary>
		private void ApplyRow(int i)
		{
			DataRow row = storage.theTable.Rows[i];
			Fader fader = faders[i];
			// This id indexes commands, gridData and shortNames alike.
			int function = functionData.IdFromString((string)row["Function"]);
			fader.theMsg.Command = commands[function];
			fader.theMsg.MidiChannel = channelData.IdFromString((string)row["MidiChannel"]);
			// Bytes are stored by name and looked up in the list for this row's function, so a
			// stored name must belong to that function's list.
			fader.theMsg.Data1 = gridData[function].col1.IdFromString((string)row["2ndByte"]);
			fader.theMsg.Data2 = gridData[function].col2.IdFromString((string)row["3rdByte"]);
			fader.InitEnabled = (bool)row["InitEnabled"];
			fader.InitValue = (int)row["InitValue"];
			fader.Tag = (string)row["Tag"];
			displays[i].Caption = fader.Tag;
			// A 2nd byte of -1 shows "Val"; a fixed byte shows its value, e.g. id 207 shows 7.
			displays[i].ControllerID = shortNames[function] + " " + (fader.theMsg.Data1 == -1 ? "Val" : DataByte(fader.theMsg.Data1, 0).ToString());
		}

		/// <summary>
		/// The byte sent for a pick-list id: -1 is the moved value, an AllValues id (200 and up)
		/// is that id less 200, and any other id is the byte itself.
		/// </summary>
		private static int DataByte(int id, int value)
		{
			// For example, id -1 with value 90 gives 90, id 205 gives 5, and id 64 gives 64.
			if (id == -1)
				return value;
			if (id >= 200)
				return id - 200;
			return id;
		}

		/// <summary>
		/// Shows value on Fader i's display and sends the Fader's message.
		/// </summary>
		private void Send(int i, int value)
		{
			FaderMsg msg = faders[i].theMsg;
			// The display shows the raw control value, not the bytes sent.
			displays[i].Value = value;
			outDevice.Send(new ChannelMessage(msg.Command, msg.MidiChannel, DataByte(msg.Data1, value), DataByte(msg.Data2, value)));
		}

		/// <summary>
		/// Moves the control of Fader i, which sends its message when the value changes.
		/// </summary>
		private void MoveControl(int i, int value)
		{
			// A slider is moved directly; otherwise index X goes to the pad's X axis and any other
			// index to its Y axis.
			if (faders[i].TheFader != null)
				faders[i].TheFader.Value = value;
			else if (i == (int)Fader.FaderIDs.X)
				xyController1.XValue = value;
			else
				xyController1.YValue = value;
		}

		private void FillList(ComboBox box, ComboBoxData data, string current)
		{
			box.Items.Clear();
			foreach (ComboData item in data.GetArray())
				box.Items.Add(item.myName);
			// A name not in the new list, or an empty one, makes IndexOf return -1, and Math.Max
			// turns that into the first entry.
			box.SelectedIndex = Math.Max(0, box.Items.IndexOf(current));
		}

		private void fader_ValueChanged(object sender, System.EventArgs e)
		{
			// The pad entries hold null, so only a matching slider sends.
			for (int i = 0; i < faders.Length; i++)
			{
				if (faders[i].TheFader == sender)
					Send(i, faders[i].TheFader.Value);
			}
		}

		private void xyController1_XValueChanged(object sender, System.EventArgs e)
		{
			Send((int)Fader.FaderIDs.X, xyController1.XValue);
		}

		private void xyController1_YValueChanged(object sender, System.EventArgs e)
		{
			Send((int)Fader.FaderIDs.Y, xyController1.YValue);
		}

		private void faderPresets_GetValue(object sender, ref Presets.PresetEventArgs e)
		{
			// The bank's control number is used directly as the Fader index.
			e.ControlValue = faders[e.ControlNumber].TheFader.Value;
		}

		private void faderPresets_SetValue(object sender, Presets.PresetEventArgs e)
		{
			MoveControl(e.ControlNumber, e.ControlValue);
		}

		private void xyPresets_GetValue(object sender, ref Presets.PresetEventArgs e)
		{
			e.ControlValue = (e.ControlNumber == 0) ? xyController1.XValue : xyController1.YValue;
		}

		private void xyPresets_SetValue(object sender, Presets.PresetEventArgs e)
		{
			// Control 0 maps to X and control 1 to Y.
			MoveControl((int)Fader.FaderIDs.X + e.ControlNumber, e.ControlValue);
		}

		/// <summary>
		/// Fills the Fader Setup box from the chosen Fader's row.
		/// </summary>
		private void faderCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataRow row = storage.theTable.Rows[faderCombo.SelectedIndex];
			int function = functionData.IdFromString((string)row["Function"]);
			// Keeps the setting of each box below from writing into the row through
			// editor_Changed.
			loading = true;
			functionCombo.SelectedItem = row["Function"];
			// The byte lists are rebuilt for the row's function before their names are selected,
			// since the lists differ per function.
			FillList(byte2Combo, gridData[function].col1, (string)row["2ndByte"]);
			FillList(byte3Combo, gridData[function].col2, (string)row["3rdByte"]);
			channelCombo.SelectedItem = row["MidiChannel"];
			initCheck.Checked = (bool)row["InitEnabled"];
			initValue.Value = (int)row["InitValue"];
			tagText.Text = (string)row["Tag"];
			loading = false;
		}

		/// <summary>
		/// The byte lists follow the function; a byte whose name is not in the new list goes to
		/// the list's first entry.
		/// </summary>
		private void functionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (loading)
				return;
			GridInitData lists = gridData[functionData.IdFromString(functionCombo.Text)];
			loading = true;
			// Each byte keeps its current name when the new function's list has it.
			FillList(byte2Combo, lists.col1, byte2Combo.Text);
			FillList(byte3Combo, lists.col2, byte3Combo.Text);
			loading = false;
			// Called directly because the byte combos' own events were silenced while loading was
			// set.
			editor_Changed(sender, e);
		}

		/// <summary>
		/// Writes the Fader Setup box into the chosen Fader's row, then sets the Fader from it.
		/// </summary>
		private void editor_Changed(object sender, System.EventArgs e)
		{
			if (loading)
				return;
			// Every edit goes to the row of the Fader chosen in faderCombo.
			int i = faderCombo.SelectedIndex;
			DataRow row = storage.theTable.Rows[i];
			row["Function"] = functionCombo.Text;
			row["MidiChannel"] = channelCombo.Text;
			row["2ndByte"] = byte2Combo.Text;
			row["3rdByte"] = byte3Combo.Text;
			row["InitEnabled"] = initCheck.Checked;
			row["InitValue"] = (int)initValue.Value;
			row["Tag"] = tagText.Text;
			// Applying the row updates the Fader's message and display immediately, before the
			// next move.
			ApplyRow(i);
			if (grid != null)
				grid.UpdateGrid(storage.theTable);
		}

		private void configMenu_Click(object sender, System.EventArgs e)
		{
			// Only one configuration window opens at a time; once it closes, grid_ImClosing allows
			// another.
			if (grid == null)
			{
				grid = new displayGrid(storage.theTable);
				grid.ImClosing += new System.EventHandler(this.grid_ImClosing);
				grid.Show();
			}
		}

		private void grid_ImClosing(object sender, System.EventArgs e)
		{
			grid = null;
		}

		private void outputMenu_Click(object sender, System.EventArgs e)
		{
			MenuItem picked = (MenuItem)sender;
			foreach (MenuItem item in midiMenu.MenuItems)
				item.Checked = (item == picked);
			// The item's position equals the device number, as the menu was built in device order.
			storage.midiOutput = picked.Index;
			// The old device is closed before the new one is opened.
			outDevice.Close();
			outDevice = new OutputDevice(storage.midiOutput);
		}

		private void aboutMenu_Click(object sender, System.EventArgs e)
		{
			new About().ShowDialog(this);
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			new DemoBox("This is the demo version of Virtual Fader Master.").Show();
		}

		/// <summary>
		/// Writes the configuration, the output and both preset banks to the settings file.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The banks hold the live preset values, so they are copied into storage before it is
			// serialized.
			storage.faderPresets = faderPresets.PresetData;
			storage.xyPresets = xyPresets.PresetData;
			using (Stream stream = File.Create(settingsFile))
			{
				new BinaryFormatter().Serialize(stream, storage);
			}
			// The device is closed only after the settings have been saved.
			outDevice.Close();
		}
		#endregion
	}
}
