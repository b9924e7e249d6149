/*
 * Tests the program's parts one at a time, outside the main window: the preset panel, the LED
 * display, the XY pad and its designer, the pick lists, the saved settings, the table window and
 * the two small dialogs. Controls that need a window are placed on a bare Form and shown, and the
 * rest are created and called directly. The mouse is driven through Ui.Mouse, which calls the
 * protected handlers by reflection, and private fields are read through Ui.Field.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CBD;
using VFaderMaster;
using Xunit;

namespace Tests
{
	public class PartsTests
	{
		[Fact]
		public void PresetsStoreAndRecallEachSlot()
		{
			Form host = new Form();
			Presets.Presets presets = new Presets.Presets();
			host.Controls.Add(presets);
			host.Show();
			presets.NumberofControls = 3;
			presets.Title = "Mix";
			presets.EnableMessageBox = false;
			int[] controls = { 10, 20, 30 };
			// GetValue fills in each control's value when a slot is stored, and SetValue writes
			// each value back on recall. The handlers read the variable controls, so they see each
			// array assigned to it later.
			presets.GetValue += delegate(object sender, ref Presets.PresetEventArgs e) { e.ControlValue = controls[e.ControlNumber]; };
			presets.SetValue += delegate(object sender, Presets.PresetEventArgs e) { controls[e.ControlNumber] = e.ControlValue; };

			Ui.Find<Button>(presets, "presetButton1").PerformClick();
			controls = new int[] { 1, 2, 3 };
			Ui.Find<Button>(presets, "presetButton2").PerformClick();
			// The box title shows the Title followed by the number of the last slot used.
			Assert.Equal("Mix 2", Ui.Find<GroupBox>(presets, "mainBox").Text);

			controls = new int[] { 0, 0, 0 };
			// Recall first, so the following slot button restores its values instead of
			// overwriting them.
			Ui.Find<Button>(presets, "recallButton").PerformClick();
			Ui.Find<Button>(presets, "presetButton1").PerformClick();
			Assert.Equal(new int[] { 10, 20, 30 }, controls);
			Assert.Equal("Mix 1", Ui.Find<GroupBox>(presets, "mainBox").Text);
			Ui.Find<Button>(presets, "presetButton2").PerformClick();
			Assert.Equal(new int[] { 1, 2, 3 }, controls);
			host.Close();
		}

		[Fact]
		public void LedDisplayFlashesOnAChangedValue()
		{
			Form host = new Form();
			XLedDisplay.LedDisplay display = new XLedDisplay.LedDisplay();
			host.Controls.Add(display);
			host.Show();
			GMS.Instruments.LED.LED lamp = Ui.Find<GMS.Instruments.LED.LED>(display, "led1");

			display.Value = 42;
			// Setting a value shows it as three digits with leading zeros and lights the lamp.
			Assert.Equal("042", Ui.Find<GMS.Instruments.NumericLed.NumericLed>(display, "xLed").DisplayText);
			Assert.Equal(1, lamp.Value);
			Stopwatch clock = Stopwatch.StartNew();
			// DoEvents runs pending window messages while waiting, so the lamp can go out on this
			// thread. The wait stops after 3 seconds.
			while (lamp.Value == 1 && clock.ElapsedMilliseconds < 3000)
				Application.DoEvents();
			Assert.Equal(0, lamp.Value);

			display.Value = 42;
			// Setting the same value again leaves the lamp dark, so only a change lights it.
			Assert.Equal(0, lamp.Value);
			host.Close();
		}

		[Fact]
		public void XYControllerPressAndDragSetTheValues()
		{
			XYController.XYController pad = new XYController.XYController();
			pad.Size = new System.Drawing.Size(100, 100);
			int xChanges = 0, yChanges = 0;
			pad.XValueChanged += delegate { xChanges++; };
			pad.YValueChanged += delegate { yChanges++; };

			Ui.Mouse(pad, "OnMouseDown", 50, 50);
			// A press at the centre of a 100 by 100 pad gives about half of the range on each
			// axis.
			Assert.InRange(pad.XValue, 40, 60);
			Assert.InRange(pad.YValue, 40, 60);
			// A drag far past the top-right corner clamps both values at 100.
			Ui.Mouse(pad, "OnMouseMove", 500, -500);
			Ui.Mouse(pad, "OnMouseUp", 500, -500);
			Assert.Equal(100, pad.XValue);
			Assert.Equal(100, pad.YValue);
			// Two changes each, from the press and the drag; the release at the same point adds
			// none.
			Assert.Equal(2, xChanges);
			Assert.Equal(2, yChanges);

			object xPixel = Ui.Field(pad, "xPixel");
			pad.XValue = 0;
			// Setting a value in code moves the locator's pixel position.
			Assert.NotEqual(xPixel, Ui.Field(pad, "xPixel"));

			// Values set in code put the locator back where the press that gave them was.
			pad.XMin = pad.YMin = 20;
			Ui.Mouse(pad, "OnMouseDown", 30, 70);
			int x = pad.XValue, y = pad.YValue;
			pad.XValue = pad.YValue = 90;
			pad.XValue = x;
			pad.YValue = y;
			// Converting pixel to value and back loses at most one pixel to rounding, even with
			// the minimums raised to 20.
			Assert.InRange((int)Ui.Field(pad, "xPixel"), 29, 31);
			Assert.InRange((int)Ui.Field(pad, "yPixel"), 69, 71);
		}

		[Fact]
		public void XYControllerDesignerRemovesProperties()
		{
			XYController.XYControllerDesigner designer = new XYController.XYControllerDesigner();
			Hashtable properties = new Hashtable();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(XYController.XYController)))
				properties[property.Name] = property;

			((IDesignerFilter)designer).PreFilterProperties(properties);
			Assert.False(properties.Contains("BackgroundImage"));
			Assert.False(properties.Contains("Font"));
			Assert.False(properties.Contains("AutoScroll"));
			Assert.True(properties.Contains("XValue"));
		}

		[Fact]
		public void PickListsLookUpNamesAndIds()
		{
			FunctionData functions = new FunctionData();
			functions.InitData();
			ChannelData channels = new ChannelData();
			channels.InitData();
			ControllerData controllers = new ControllerData();
			controllers.InitData();
			AllValues allValues = new AllValues();
			allValues.InitData();
			FaderValue faderValue = new FaderValue();
			faderValue.InitData();

			Assert.Equal((int)FunctionData.FunctionIDs.PitchWheel, functions.IdFromString("Pitch Wheel"));
			Assert.Equal("Control Change", functions.KeyFromId((int)FunctionData.FunctionIDs.ControlChange));
			// Channels are named 1 to 16 with ids 0 to 15.
			Assert.Equal(15, channels.IdFromString("16"));
			channels.InitData();
			// Calling InitData a second time leaves the lookups unchanged.
			Assert.Equal(15, channels.IdFromString("16"));
			Assert.Equal("1", channels.KeyFromId(0));
			Assert.Equal(7, controllers.IdFromString("7 - Channel Volume"));
			// The trailing space is part of the stored name, so the lookup must match it exactly.
			Assert.Equal("127 - Poly mode on ", controllers.KeyFromId(127));
			Assert.Equal(128, controllers.Count());
			Assert.Equal(260, allValues.IdFromString("60"));
			Assert.Equal("(none)", allValues.KeyFromId(-1));
			Assert.Equal(-1, faderValue.IdFromString("Fader Value"));
			Assert.Equal("Constant - 5", faderValue.KeyFromId(5));

			// An unknown name gives 128, and an unknown id gives an empty string.
			Assert.Equal(128, functions.IdFromString("Nothing"));
			Assert.Equal("", allValues.KeyFromId(5));
		}

		[Fact]
		public void StorageRoundTripKeepsEverything()
		{
			Storage storage = new Storage();
			storage.midiOutput = 0;
			storage.theTable = new DataTable("Main");
			storage.theTable.Columns.Add("Tag");
			storage.theTable.Rows.Add(new object[] { "Bass" });
			storage.faderPresets = new int[,] { { 1, 2 }, { 3, 4 } };
			storage.xyPresets = new int[,] { { 5 }, { 6 } };

			MemoryStream stream = new MemoryStream();
			// The round trip goes through BinaryFormatter, which works only because Storage is
			// serializable.
			new BinaryFormatter().Serialize(stream, storage);
			stream.Position = 0;
			Storage read = (Storage)new BinaryFormatter().Deserialize(stream);

			Assert.Equal(0, read.midiOutput);
			Assert.Equal("Main", read.theTable.TableName);
			Assert.Equal("Bass", read.theTable.Rows[0]["Tag"]);
			Assert.Equal(storage.faderPresets, read.faderPresets);
			Assert.Equal(storage.xyPresets, read.xyPresets);
		}

		[Fact]
		public void DisplayGridShowsAndUpdatesTheTable()
		{
			DataTable first = new DataTable("Main");
			first.Columns.Add("ID");
			first.Rows.Add(new object[] { "Fader1" });
			displayGrid grid = new displayGrid(first);
			bool closed = false;
			grid.ImClosing += delegate { closed = true; };
			grid.Show();
			DataGrid dataGrid = Ui.Find<DataGrid>(grid, "dataGrid1");
			// The grid's table style is mapped to the table's name.
			Assert.Equal("Main", dataGrid.TableStyles[0].MappingName);
			Assert.Equal("Fader1", dataGrid[0, 0]);

			DataTable second = first.Copy();
			second.Rows[0]["ID"] = "X";
			System.Drawing.Size size = grid.Size;
			grid.UpdateGrid(second);
			Assert.Equal("X", dataGrid[0, 0]);
			// UpdateGrid shows the new table without resizing the window.
			Assert.Equal(size, grid.Size);

			grid.Close();
			// Closing the window raises ImClosing.
			Assert.True(closed);
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			About about = new About();
			// The label shows "Version : " followed by the assembly version.
			Assert.Equal("Version : " + typeof(About).Assembly.GetName().Version, Ui.Find<Label>(about, "versionLabel").Text);
		}

		[Fact]
		public void DemoBoxShowsItsText()
		{
			DemoBox demo = new DemoBox("Demo text");
			// The text passed to the constructor appears in the displayText label.
			Assert.Equal("Demo text", Ui.Find<Label>(demo, "displayText").Text);
		}
	}
}
