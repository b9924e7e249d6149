/*
 * Pairs an on-screen AVFader control with the MIDI channel message settings it stands for.
 * FaderMsg holds a channel, a command and two data values, which all start at zero or the enum
 * default. Fader wraps the control, creates its own FaderMsg in the constructor, and carries a tag
 * and an initial value with a flag that enables it. Nothing here sends or reads MIDI; callers read
 * and set these values through the properties and the public theMsg field.
 */
using System.Windows.Forms;

using Multimedia.Midi;
using AVFader;

namespace VFaderMaster
{
	// This class is used to compile the necessary midi messages for each fader.
	public class FaderMsg
	{
		private ChannelCommand command;
		private int data2;

		private int midiChannel;
		private int data1;

		public int MidiChannel
		{
			get
			{
				return midiChannel;
			}
			set
			{
				midiChannel = value;
			}
		}

		public ChannelCommand Command
		{
			get
			{
				return command;
			}
			set
			{
				command = value;
			}
		}

		public int Data1
		{
			get
			{
				return data1;
			}
			set
			{
				data1 = value;
			}
		}

		public int Data2
		{
			get
			{
				return data2;
			}
			set
			{
				data2 = value;
			}
		}

		public FaderMsg()
		{
			midiChannel = 0;
			data1 = 0;
			data2 = 0;
			// default(ChannelCommand) is the enum's zero value, whichever member that happens to
			// be.
			Command = default(ChannelCommand);
		}
	}
	
	// This class represents a physical fader on the screen.
	public class Fader
	{
		public enum FaderIDs
		{
			Fader1,
			Fader2,
			Fader3,
			Fader4,
			Fader5,
			Fader6,
			Fader7,
			Fader8,
			/// <summary>
			/// X and Y follow the eight numbered faders, so as integers they are 8 and 9.
			/// </summary>
			X,
			Y
		}

		private AVFader.AVFader theFader;
		/// <summary>
		/// Created in the constructor, so it is non-null unless a caller assigns null to this
		/// public field.
		/// </summary>
		public FaderMsg theMsg;

		private string tag;
		private bool initEnabled;
		private int initValue;

		public int InitValue
		{
			get
			{
				return initValue;
			}
			set
			{
				initValue = value;
			}
		}

		public bool InitEnabled
		{
			get
			{
				return initEnabled;
			}
			set
			{
				initEnabled = value;
			}
		}

		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public AVFader.AVFader TheFader
		{
			get
			{
				return theFader;
			}
			set
			{
				theFader = value;
			}
		}

		public Fader(AVFader.AVFader tf)
		{
			// The control is stored as given; there is no null check.
			theFader = tf;
			theMsg = new FaderMsg();
		}
	}
}
