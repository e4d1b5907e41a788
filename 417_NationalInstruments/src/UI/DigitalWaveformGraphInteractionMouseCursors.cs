using System;
using System.ComponentModel;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The mouse cursors of the interactions with a digital waveform graph (written new: declared nowhere in the tree;
	/// the control exposes them, nothing reads a cursor of them).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DigitalWaveformGraphInteractionMouseCursors : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
