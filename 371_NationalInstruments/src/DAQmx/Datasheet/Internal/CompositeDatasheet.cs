/*
 * Presents a dictionary of datasheets, keyed by device name, as a single datasheet. Terminals from
 * every device are merged and rewritten as /device/terminal. Identity and bus properties come only
 * from the default device's datasheet. A getter that raises AttributeNotFoundException counts as
 * absent and gives an empty result instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
	/// <summary>
	/// Datasheet containing multiple datasheets. Terminals are reported with a device name prepended.
	/// </summary>
	internal abstract class CompositeDatasheet : IDatasheet
	{
		protected readonly IDictionary<string, IDatasheet> Datasheets;

		public CompositeDatasheet(IDictionary<string, IDatasheet> datasheets, string defaultDevice)
		{
			Datasheets = datasheets;
			DefaultDevice = defaultDevice;
		}

		/// <summary>
		/// The dictionary is indexed directly, so a default device that is not a key throws
		/// KeyNotFoundException from every property that reads it.
		/// </summary>
		internal IDatasheet DefaultDatasheet => Datasheets[DefaultDevice];
		protected string DefaultDevice { get; }
		public IEnumerable<string> Terminals => Datasheets.Keys.SelectMany(d => GetValuesOrDefaultAndPrependDeviceName(() => Datasheets[d].Terminals, d));
		/// <summary>
		/// This returns 0 only when the default device maps to a null entry; a missing key still
		/// throws.
		/// </summary>
		public uint SlotNumber => DefaultDatasheet?.SlotNumber ?? 0;
		public uint ProductIdentifier => DefaultDatasheet.ProductIdentifier;
		public BusType BusType => DefaultDatasheet.BusType;
		public ProductCategory ProductCategory => DefaultDatasheet.ProductCategory;
		public string DeviceLabel => DefaultDatasheet.DeviceLabel;
		public string DeviceName => DefaultDatasheet.DeviceName;
		public StorageClass StorageClass => DefaultDatasheet.StorageClass;
		public bool IsBankDevice => DefaultDatasheet.IsBankDevice;
		public bool IsValid => DefaultDatasheet.IsValid;

		public bool UseDatasheetCache
		{
			get => DefaultDatasheet.UseDatasheetCache;
			set => DefaultDatasheet.UseDatasheetCache = value;
		}

		protected static string GetValueOrDefaultAndPrependDeviceName(Func<string> getValue, string deviceName)
		{
			string result;
			if (!TryGetValue(getValue, out result))
			{
				return string.Empty;
			}
			return FormatTerminalWithDeviceName(result, deviceName);
		}

		protected static IEnumerable<string> GetValuesOrDefaultAndPrependDeviceName(Func<IEnumerable<string>> getValues, string deviceName)
		{
			IEnumerable<string> values;
			if (!TryGetValue(getValues, out values))
			{
				return Enumerable.Empty<string>();
			}
			// ToList formats every value once, here, rather than each time the result is
			// enumerated.
			var result = values.Select(v => FormatTerminalWithDeviceName(v, deviceName)).ToList();
			return result;
		}

		/// <summary>
		/// Only AttributeNotFoundException is caught; any other exception from the getter
		/// propagates.
		/// </summary>
		protected static bool TryGetValue<T>(Func<T> getValue, out T value)
		{
			try
			{
				value = getValue();
				return true;
			}
			catch (AttributeNotFoundException)
			{
				value = default;
				return false;
			}
		}

		/// <summary>
		/// Keeps exactly one slash between device and terminal: on Dev1, both PFI0 and /PFI0 become
		/// /Dev1/PFI0.
		/// </summary>
		private static string FormatTerminalWithDeviceName(string terminal, string device)
		{
			if (!terminal.StartsWith("/"))
			{
				terminal = "/" + terminal;
			}
			return "/" + device + terminal;
		}
	}
}
