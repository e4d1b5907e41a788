using System;

namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// Holds a Waveform attribute name/value pair.
	/// </summary>
	public class WaveformAttributeValuePair
	{
		/// <summary>
		/// Gets or sets the Waveform attribute name.
		/// </summary>
		public String Name { get; set; }

		/// <summary>
		/// Gets or sets the Waveform attribute value.
		/// </summary>
		public Object Value { get; set; }
	}
}
