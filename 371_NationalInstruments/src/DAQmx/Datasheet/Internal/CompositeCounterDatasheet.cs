/*
 * Presents several counter datasheets, keyed by device name, as one counter datasheet. Size and
 * timebase limits are the largest value across devices. PFI lines and physical channels from every
 * device are joined into one sequence, and each entry is prefixed with its device name.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
	/// <summary>
	/// A datasheet composed of counter datasheets as sub-datasheets
	/// </summary>
	internal abstract class CompositeCounterDatasheet : CompositeDatasheet, ICounterDatasheet
	{
		public CompositeCounterDatasheet(IDictionary<string, IDatasheet> datasheets, string defaultDevice)
			: base(datasheets, defaultDevice)
		{
			// Every sub-datasheet is cast when the object is built, so a value that is not an
			// ICounterDatasheet throws InvalidCastException here.
			CounterDatasheets = datasheets.ToDictionary(kvp => kvp.Key, kvp => (ICounterDatasheet)kvp.Value);
		}

		protected IDictionary<string, ICounterDatasheet> CounterDatasheets { get; }

		/// <summary>
		/// Max throws InvalidOperationException when there are no sub-datasheets.
		/// </summary>
		public uint MaximumSize => CounterDatasheets.Values.Select(d => d.MaximumSize).Max();
		public int MaximumTimebase => CounterDatasheets.Values.Select(d => d.MaximumTimebase).Max();
		public IEnumerable<string> PhysicalPfiLines
		{
			get
			{
				return CounterDatasheets.Keys.SelectMany(d => GetValuesOrDefaultAndPrependDeviceName(() => CounterDatasheets[d].PhysicalPfiLines, d));
			}
		}
		public IEnumerable<string> PhysicalChannels
		{
			get
			{
				return CounterDatasheets.Keys.SelectMany(d => GetValuesOrDefaultAndPrependDeviceName(() => CounterDatasheets[d].PhysicalChannels, d));
			}
		}
	}
}
