/*
 * Exercises the main window end to end. Each test builds a MainForm, works its faders, XY pad,
 * preset panels, combo boxes and menus through the Ui helpers, and checks the MIDI lines that
 * reach the redirected console. The constructor deletes the settings file and swaps Console.Out
 * for a StringWriter. Dispose restores the console, disposes every open form and deletes the file
 * again, so each test starts with no saved settings. Sent returns and clears what has been
 * written, so each assertion sees only the messages since the previous call.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VFaderMaster;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives the main window as the program builds it, with what the MIDI output prints
	/// captured, and no settings file at the start.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// Deleted before and after each test, so no test sees settings saved by another.
		/// </summary>
		private static readonly string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VFaderMaster.dat");
		/// <summary>
		/// Kept so Dispose can put the real console back after each test.
		/// </summary>
		private TextWriter console = Console.Out;
		/// <summary>
		/// OutputDevice.Send writes each message as a line to Console.Out, so this writer collects
		/// every MIDI message the form sends.
		/// </summary>
		private StringWriter midi = new StringWriter();

		public MainFormTests()
		{
			// File.Delete does nothing when the file is absent, so no check is needed first.
			File.Delete(settingsFile);
			Console.SetOut(midi);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			// Copied to an array first, because disposing a form takes it out of
			// Application.OpenForms, which would change the collection while it is enumerated.
			Form[] open = new Form[Application.OpenForms.Count];
			((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
			foreach (Form form in open)
				form.Dispose();
			File.Delete(settingsFile);
		}

		private string Sent()
		{
			string text = midi.ToString();
			// Emptying the builder means the next call returns only messages sent after this one.
			midi.GetStringBuilder().Length = 0;
			return text;
		}

		/// <summary>
		/// Setting SelectedItem raises the combo's selection events, so the form reacts as it would
		/// to a user's pick.
		/// </summary>
		private static void Pick(MainForm form, string box, string item)
		{
			Ui.Find<ComboBox>(form, box).SelectedItem = item;
		}

		[Fact]
		public void FaderMoveSendsItsMessage()
		{
			MainForm form = new MainForm();
			Ui.Find<AVFader.AVFader>(form, "fader3").Value = 64;
			// fader3 sends controller 3 on output 1, which is the default output, with channel 0
			// printed as 1.
			Assert.Equal("MIDI out 1: ControlChange ch 1 3 64" + Environment.NewLine, Sent());
			XLedDisplay.LedDisplay display = Ui.Find<XLedDisplay.LedDisplay>(form, "ledDisplay3");
			// The display shows the value as three digits with leading zeros, so 64 reads as
			// "064".
			Assert.Equal("064", Ui.Find<GMS.Instruments.NumericLed.NumericLed>(display, "xLed").DisplayText);
		}

		[Fact]
		public void PadDragSendsXAndY()
		{
			MainForm form = new MainForm();
			form.Show();
			XYController.XYController pad = Ui.Find<XYController.XYController>(form, "xyController1");
			// A press at the top-right corner gives 127 on both axes, which means Y counts upward
			// from the bottom; X goes to controller 9 and Y to controller 10.
			Ui.Mouse(pad, "OnMouseDown", pad.Width, 0);
			Assert.Equal("MIDI out 1: ControlChange ch 1 9 127" + Environment.NewLine
				+ "MIDI out 1: ControlChange ch 1 10 127" + Environment.NewLine, Sent());
			Ui.Mouse(pad, "OnMouseMove", 0, pad.Height);
			// Contains is used because the move changes both axes, and only the X message is
			// checked.
			Assert.Contains("ch 1 9 0", Sent());
		}

		[Fact]
		public void FaderPresetRecallMovesTheFadersBack()
		{
			MainForm form = new MainForm();
			form.Show();
			Presets.Presets presets = Ui.Find<Presets.Presets>(form, "faderPresets");
			presets.EnableMessageBox = false;
			Ui.Find<AVFader.AVFader>(form, "fader1").Value = 11;
			Ui.Find<AVFader.AVFader>(form, "fader8").Value = 88;
			Ui.Find<Button>(presets, "presetButton3").PerformClick();
			Ui.Find<AVFader.AVFader>(form, "fader1").Value = 0;
			Ui.Find<AVFader.AVFader>(form, "fader8").Value = 0;
			// Discards the messages from the setup, so only the recall's messages are checked
			// below.
			Sent();

			// Pressing recall first makes the next slot button restore its values instead of
			// storing them.
			Ui.Find<Button>(presets, "recallButton").PerformClick();
			Ui.Find<Button>(presets, "presetButton3").PerformClick();
			Assert.Equal(11, Ui.Find<AVFader.AVFader>(form, "fader1").Value);
			Assert.Equal(88, Ui.Find<AVFader.AVFader>(form, "fader8").Value);
			// Only faders 1 and 8 appear, so faders recalled to the value they already hold send
			// nothing.
			Assert.Equal("MIDI out 1: ControlChange ch 1 1 11" + Environment.NewLine
				+ "MIDI out 1: ControlChange ch 1 8 88" + Environment.NewLine, Sent());
		}

		[Fact]
		public void XYPresetRecallMovesThePadBack()
		{
			MainForm form = new MainForm();
			form.Show();
			Presets.Presets presets = Ui.Find<Presets.Presets>(form, "xyPresets");
			presets.EnableMessageBox = false;
			XYController.XYController pad = Ui.Find<XYController.XYController>(form, "xyController1");
			pad.XValue = 21;
			pad.YValue = 42;
			Ui.Find<Button>(presets, "presetButton2").PerformClick();
			pad.XValue = 0;
			pad.YValue = 0;
			Sent();

			Ui.Find<Button>(presets, "recallButton").PerformClick();
			Ui.Find<Button>(presets, "presetButton2").PerformClick();
			Assert.Equal(21, pad.XValue);
			Assert.Equal(42, pad.YValue);
			// The recalled X and Y go out on controllers 9 and 10, as a drag would send them.
			Assert.Equal("MIDI out 1: ControlChange ch 1 9 21" + Environment.NewLine
				+ "MIDI out 1: ControlChange ch 1 10 42" + Environment.NewLine, Sent());
		}

		[Fact]
		public void DataBytesFollowThePickListRule()
		{
			MainForm form = new MainForm();
			Pick(form, "functionCombo", "Note On");
			Pick(form, "byte2Combo", "60");
			AVFader.AVFader fader1 = Ui.Find<AVFader.AVFader>(form, "fader1");
			fader1.Value = 100;
			// With Note On and byte 2 fixed at note 60, the fader's value goes into the last data
			// byte.
			Assert.Equal("MIDI out 1: NoteOn ch 1 60 100" + Environment.NewLine, Sent());
			Pick(form, "byte3Combo", "Constant - 5");
			fader1.Value = 90;
			// Once byte 3 is a constant, 5 is sent in place of the fader's 90.
			Assert.Equal("MIDI out 1: NoteOn ch 1 60 5" + Environment.NewLine, Sent());
		}

		[Fact]
		public void EditingAFaderChangesItsRowInTheGrid()
		{
			MainForm form = new MainForm();
			form.Show();
			form.Menu.MenuItems[0].MenuItems[0].PerformClick();
			displayGrid grid = OpenGrid();
			DataGrid dataGrid = Ui.Find<DataGrid>(grid, "dataGrid1");
			// Row 0 is fader1 and column 3 holds its second data byte.
			Assert.Equal("1 - Modulation wheel", dataGrid[0, 3]);

			Pick(form, "faderCombo", "Fader2");
			// Picking a fader loads that fader's row into the combos.
			Assert.Equal("2 - Breath control", Ui.Find<ComboBox>(form, "byte2Combo").Text);
			Pick(form, "functionCombo", "Program Change");
			// Program Change swaps the byte lists, so byte 2 now starts with "Fader Value" and
			// byte 3 with "(none)".
			Assert.Equal("Fader Value", Ui.Find<ComboBox>(form, "byte2Combo").Items[0]);
			Assert.Equal("(none)", Ui.Find<ComboBox>(form, "byte3Combo").Items[0]);
			Pick(form, "channelCombo", "3");
			Ui.Find<TextBox>(form, "tagText").Text = "Organ";
			// Each edit is written straight into fader2's row (row 1) of the open grid.
			Assert.Equal("Program Change", dataGrid[1, 1]);
			Assert.Equal("3", dataGrid[1, 2]);
			Assert.Equal("Fader Value", dataGrid[1, 3]);
			Assert.Equal("Organ", dataGrid[1, 7]);

			Ui.Find<AVFader.AVFader>(form, "fader2").Value = 7;
			// The channel 3 picked above appears in the message, and the fader value 7 fills both
			// data bytes.
			Assert.Equal("MIDI out 1: ProgramChange ch 3 7 7" + Environment.NewLine, Sent());

			grid.Close();
			form.Menu.MenuItems[0].MenuItems[0].PerformClick();
			// After the grid is closed, the menu item must open a new one.
			Assert.NotNull(OpenGrid());
		}

		private static displayGrid OpenGrid()
		{
			foreach (Form open in Application.OpenForms)
			{
				if (open is displayGrid)
					return (displayGrid)open;
			}
			return null;
		}

		[Fact]
		public void SettingsAreKeptFromCloseToNextStart()
		{
			MainForm form = new MainForm();
			form.Show();
			Pick(form, "functionCombo", "Note On");
			Ui.Find<CheckBox>(form, "initCheck").Checked = true;
			Ui.Find<NumericUpDown>(form, "initValue").Value = 77;
			// Picks output 0 in the output menu.
			form.Menu.MenuItems[1].MenuItems[0].PerformClick();
			Presets.Presets presets = Ui.Find<Presets.Presets>(form, "xyPresets");
			presets.EnableMessageBox = false;
			Ui.Find<XYController.XYController>(form, "xyController1").YValue = 33;
			Ui.Find<Button>(presets, "presetButton8").PerformClick();
			// PresetData is indexed by control and then slot, both counted from 0, so [1, 7] below
			// is the pad's Y in presetButton8's slot.
			Ui.Find<Presets.Presets>(form, "faderPresets").PresetData[2, 4] = 44;
			// Closing the form is what saves the settings that the next MainForm reads.
			form.Close();
			Sent();

			MainForm next = new MainForm();
			// On start the saved initial value 77 is sent on the saved output 0 with the saved
			// Note On function.
			Assert.Equal("MIDI out 0: NoteOn ch 1 77 77" + Environment.NewLine, Sent());
			Assert.Equal(77, Ui.Find<AVFader.AVFader>(next, "fader1").Value);
			Assert.Equal(33, Ui.Find<Presets.Presets>(next, "xyPresets").PresetData[1, 7]);
			Assert.Equal(44, Ui.Find<Presets.Presets>(next, "faderPresets").PresetData[2, 4]);
			Assert.True(next.Menu.MenuItems[1].MenuItems[0].Checked);
			Assert.False(next.Menu.MenuItems[1].MenuItems[1].Checked);
			Assert.Equal("Note On", Ui.Find<ComboBox>(next, "functionCombo").Text);
		}

		[Fact]
		public void PickedOutputSendsTheMessages()
		{
			MainForm form = new MainForm();
			// Output 1, the second menu item, is checked by default.
			Assert.True(form.Menu.MenuItems[1].MenuItems[1].Checked);
			form.Menu.MenuItems[1].MenuItems[0].PerformClick();
			Ui.Find<AVFader.AVFader>(form, "fader5").Value = 5;
			Assert.Equal("MIDI out 0: ControlChange ch 1 5 5" + Environment.NewLine, Sent());
			Assert.True(form.Menu.MenuItems[1].MenuItems[0].Checked);
		}
	}
}
