// Stand-in for the Multimedia.Midi toolkit. The channel messages are real; the output device
// is a plain stand-in for the MIDI hardware that writes each message it is sent to standard
// output, one line each.
using System;

namespace Multimedia.Midi
{
	public enum ChannelCommand
	{
		NoteOff = 0x80,
		NoteOn = 0x90,
		ControlChange = 0xB0,
		ProgramChange = 0xC0,
		ChannelPressure = 0xD0,
		PitchWheel = 0xE0
	}

	public class ChannelMessage
	{
		public readonly ChannelCommand Command;
		public readonly int MidiChannel;
		public readonly int Data1;
		public readonly int Data2;

		public ChannelMessage(ChannelCommand command, int midiChannel, int data1, int data2)
		{
			Command = command;
			MidiChannel = midiChannel;
			Data1 = data1;
			Data2 = data2;
		}
	}

	public class OutputDevice
	{
		// The stand-in offers two outputs, numbered 0 and 1.
		public static readonly int DeviceCount = 2;

		private int deviceID;

		public OutputDevice(int deviceID)
		{
			this.deviceID = deviceID;
		}

		public void Send(ChannelMessage message)
		{
			// Channels are counted from 1 here, as a MIDI player shows them.
			Console.WriteLine("MIDI out {0}: {1} ch {2} {3} {4}", deviceID, message.Command,
				message.MidiChannel + 1, message.Data1, message.Data2);
		}

		public void Close()
		{
		}
	}
}
