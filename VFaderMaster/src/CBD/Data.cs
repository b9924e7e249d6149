using System.Collections;

namespace CBD
{
	/// <summary>
	/// One pick-list entry: myName is the text shown, id is the number the program works with.
	/// </summary>
	public class ComboData
	{
		public int id;
		public string myName;

		public ComboData()
		{
		}

		public virtual void InitData()
		{
		}
	}
	/// <summary>
	/// Base for the pick-lists. Lookups are linear, and the first match wins.
	/// </summary>
	public class ComboBoxData
	{
		// Contains ComboData objects.
		protected ArrayList myData;
		protected int initial;
		
		// Default constructor.
		public ComboBoxData()
		{
			myData = new ArrayList();
		}

		// Add item to the ArrayList - not very useful. Please implement in child if you want to use this.
		public void Add(string name)
		{
			ComboData temp = new ComboData();
			// Post-increment, so the first entry gets the starting value of initial (0 unless a
			// subclass changes it).
			temp.id = initial++;
			temp.myName = name;
			myData.Add(temp);
		}

		// Returns the number of records.
		public int Count()
		{
			return myData.Count;
		}

		// Returns the id associated with the string.
		public int IdFromString(string key)
		{
			foreach (ComboData e in myData)
				if (key == e.myName)
					return e.id;

			// 128 is no id any list here uses, so it marks an unknown name.
			return 128;
		}

		// Returns the string associated with the id.
		public string KeyFromId(int desired)
		{
			foreach (ComboData e in myData)
				if (e.id == desired)
					return e.myName;

			// An unknown id gives an empty string rather than null.
			return "";
		}

		// Returns an array version of our ArrayList.
		public ComboData[] GetArray()
		{
			// References are copied in list order, so index in the array equals position in the
			// list.
			ComboData[] ret = new ComboData[myData.Count];
			int j = 0;
			foreach (ComboData e in myData)
			{
				ret[j] = e;
				j++;
			}
			return ret;
		}
	}




	public class FunctionData : ComboBoxData
	{
		/// <summary>
		/// Order matches the ids given in InitData, 0 to 5.
		/// </summary>
		public enum FunctionIDs
		{
			NoteOff,
			NoteOn,
			ControlChange,
			ProgramChange,
			ChanAftertouch,
			PitchWheel
		}

		// Add a name/value pair to our ArrayList.
		private void Add(int FunctionId, string FunctionName)
		{
			ComboData temp = new ComboData();
			temp.id = FunctionId;
			temp.myName = FunctionName;
			myData.Add(temp);
		}

		// Populate our "database".
		public void InitData()
		{
			// Clear the ArrayList in case we are refreshing.
			myData.Clear();
			// Ids are given explicitly, not counted, so they stay equal to the FunctionIDs values.
			Add(0, "Note Off");
			Add(1, "Note On");
			Add(2, "Control Change");
			Add(3, "Program Change");
			Add(4, "Channel Aftertouch");
			Add(5, "Pitch Wheel");
		}

		public FunctionData()
		{
		}
	}

	public class ChannelData : ComboBoxData
	{
		// Right now this is simple.
		public void InitData()
		{
			// Clear the ArrayList in case we are refreshing.
			initial = 0;
			myData.Clear();
			// The labels run 1 to 16 but ids come from initial, so "1" has id 0 and "16" has id 15.
			for (int i = 1; i < 17; i++)
			{
				Add(i.ToString());
			}
		}

		public ChannelData()
		{
		}
	}

	public class ControllerData : ComboBoxData
	{
		// Add a name/value pair to our ArrayList.
		private void Add(string FunctionName)
		{
			ComboData temp = new ComboData();
			// The label is built before initial is incremented, so the number in the text equals
			// the id, e.g. "7 - Channel Volume" has id 7.
			temp.myName = initial.ToString() + " - " + FunctionName;
			temp.id = initial++;
			myData.Add(temp);
		}

		// Populate our "database".
		public void InitData()
		{
			// Clear the ArrayList in case we are refreshing.
			initial = 0;
			myData.Clear();
			// With initial reset to 0 above, the 128 entries below get ids 0 to 127, each equal to
			// its position. Inserting or removing a line shifts every later number.
			this.Add("Bank Select");
			this.Add("Modulation wheel");
			this.Add("Breath control");
			this.Add("Undefined");
			this.Add("Foot controller");
			this.Add("Portamento time");
			this.Add("Data Entry MSB");
			this.Add("Channel Volume"); //Main volume
			this.Add("Balance");
			this.Add("Undefined");
			this.Add("Pan");
			this.Add("Expression");
			this.Add("Effect control 1");
			this.Add("Effect control 2");
			this.Add("Undefined");
			this.Add(" Undefined");
			this.Add("GPC #1");
			this.Add("GPC #2");
			this.Add("GPC #3");
			this.Add("GPC #4");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("LSB - Bank Select");
			this.Add("LSB - Modulation wheel");
			this.Add("LSB - Breath control");
			this.Add("Undefined");
			this.Add("LSB - Foot controller");
			this.Add("LSB - Portamento time");
			this.Add("LSB - Data entry");
			this.Add("LSB - Channel Volume"); //Main volume
			this.Add("LSB - Balance");
			this.Add("Undefined");
			this.Add("LSB - Pan");
			this.Add("LSB - Expression Controller");
			this.Add("LSB - Effect Control 1");
			this.Add("LSB - Effect Control 2");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("LSB - GPC #1");
			this.Add("LSB - GPC #2");
			this.Add("LSB - GPC #3");
			this.Add("LSB - GPC #4");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Damper pedal on/off");
			this.Add("Portamento on/off");
			this.Add("Sustenuto on/off");
			this.Add("Soft pedal on/off");
			this.Add("Legato Footswitch");
			this.Add("Hold 2");
			this.Add("SC1 (Sound Variation)");
			this.Add("SC2 (Timbre)");
			this.Add("SC3 (Release Time)");
			this.Add("SC4 (Attack Time)");
			this.Add("SC5 (Brightness)");
			this.Add("SC6");
			this.Add("SC7");
			this.Add("SC8");
			this.Add("SC9");
			this.Add("SC10");
			this.Add("GPC #5");
			this.Add("GPC #6");
			this.Add("GPC #7");
			this.Add("GPC #8");
			this.Add("Portamento Control");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("EFX 1 Depth");
			this.Add("EFX 2 Depth");
			this.Add("EFX 3 Depth");
			this.Add("EFX 4 Depth");
			this.Add("EFX 5 Depth");
			this.Add("Data entry +1");
			this.Add("Data entry -1");
			this.Add("NRP Number LSB");
			this.Add("NRP Number MSB");
			this.Add("RPN LSB");
			this.Add("RPN MSB");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("Undefined");
			this.Add("All Sound Off");
			this.Add("Reset All Controllers");
			this.Add("Local control on/off");
			this.Add("All notes off");
			this.Add("Omni mode off "); // (Turns Omni off and then issues All Note Off)
			this.Add("Omni mode on ");
			this.Add("Poly mode on/off");
			this.Add("Poly mode on "); // (Turns Mono off, Poly on, and then issues All Note Off)
		}

		public ControllerData()
		{
		}
	}

	public class AllValues : ComboBoxData
	{
		// Add a name/value pair to our ArrayList.
		private void Add(int FunctionId, string FunctionName)
		{
			ComboData temp = new ComboData();
			temp.id = FunctionId;
			temp.myName = FunctionName;
			myData.Add(temp);
		}

		// Populate our "database".
		public void InitData()
		{
			// Clear the ArrayList in case we are refreshing.
			myData.Clear();
			// "(none)" gets id -1. Values get i + 200, so value 0 has id 200 and 127 has id 327.
			this.Add(-1, "(none)");
			for (int i = 0; i < 128; i++)
			{
				this.Add(i + 200, i.ToString());
			}
		}

		public AllValues()
		{
		}
	}

	public class FaderValue : ComboBoxData
	{
		// Add a name/value pair to our ArrayList.
		private void Add(int FunctionId, string FunctionName)
		{
			ComboData temp = new ComboData();
			temp.id = FunctionId;
			temp.myName = FunctionName;
			myData.Add(temp);
		}

		// Populate our "database".
		public void InitData()
		{
			// Clear the ArrayList in case we are refreshing.
			myData.Clear();
			// -1 selects the entry labelled "Fader Value". Constants get ids equal to their value,
			// 0 to 127.
			this.Add(-1, "Fader Value");
			for (int i = 0; i < 128; i++)
			{
				this.Add(i, "Constant - " + i.ToString());
			}
		}

		public FaderValue()
		{
		}
	}

}
