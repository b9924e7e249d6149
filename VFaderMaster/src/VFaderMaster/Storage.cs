/*
 * Holds the state that is saved with binary serialization: a MIDI output number, a DataTable and
 * two two-dimensional int preset arrays. It also has a small holder that pairs two ComboBoxData
 * values.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace VFaderMaster
{ 
	public class GridInitData
	{
		public CBD.ComboBoxData col1;
		public CBD.ComboBoxData col2;
		
		public GridInitData(CBD.ComboBoxData cb1, CBD.ComboBoxData cb2)
		{
			col1 = cb1;
			col2 = cb2;
		}
	}
	
	[Serializable]
	public class Storage : ISerializable
	{
		public int midiOutput;
		public DataTable theTable;
		public int[,] faderPresets;
		public int[,] xyPresets;

		/// <summary>
		/// The preset arrays stay null here, so a new instance serializes them as nulls.
		/// </summary>
		public Storage()
		{
			midiOutput = 1;
			theTable = null;
		}
	
		/// <summary>
		/// Each key read here must match a name written in GetObjectData, because GetValue throws
		/// SerializationException when a name is missing from the stored data.
		/// </summary>
		public Storage(SerializationInfo info, StreamingContext ctxt)
		{	
			theTable = (DataTable)info.GetValue("theTable", typeof(DataTable));
			midiOutput = (int)info.GetValue("midiOutput", typeof(int));
			faderPresets = (int [,])info.GetValue("faderPresets", typeof(int [,]));
			xyPresets = (int [,])info.GetValue("xyPresets", typeof(int [,]));
		}
	
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("theTable", theTable);
			info.AddValue("midiOutput", midiOutput);
			info.AddValue("faderPresets", faderPresets);
			info.AddValue("xyPresets", xyPresets);
		}
	}
}
