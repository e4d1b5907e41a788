/*
 * Presents several counter-input datasheets as one by merging what each device reports. The
 * constructor casts every entry to ICounterInputDatasheet and picks a default device.
 * Single-valued defaults such as pulse ratios, thresholds and filter response are read from that
 * default device alone. Terminal names go through a base-class helper together with the default
 * device name. Set-valued capabilities are joined across all devices, some with Distinct and some
 * as plain concatenations. Boolean capabilities are true when any device reports them, and
 * MinimumRate is the smallest rate the devices report.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
	/// <summary>
	/// A datasheet used when multiple physically-isolated, incompatible chassis are
	/// in a system.
	/// </summary>
	internal sealed class CompositeCounterInputDatasheet : CompositeCounterDatasheet,
		ICounterInputDatasheet
	{
		/// <summary>
		/// Creates a new instance of the CompositeCounterInputDatasheet.
		/// </summary>
		/// <param name="datasheets">
		/// The set of counter-capable datasheets to be composited.
		/// </param>
		/// <param name="defaultDevice">
		/// The default counter-capable device.
		/// </param>
		public CompositeCounterInputDatasheet(
			IDictionary<string, IDatasheet> datasheets,
			string defaultDevice)
			: base(datasheets, defaultDevice)
		{
			// ToDictionary builds a separate dictionary with the same keys, so later changes to
			// the passed dictionary are not seen here. The cast throws InvalidCastException if any
			// value does not implement ICounterInputDatasheet. Keys stay unique because they come
			// from an existing dictionary.
			CounterInputDatasheets = datasheets.ToDictionary(kvp => kvp.Key, kvp => (ICounterInputDatasheet)kvp.Value);

			// The default is the first device, in dictionary enumeration order, whose own
			// datasheet lists at least one measurement type. Only if none lists any does the
			// caller's defaultDevice win. For example, with {"A": no types, "B": Frequency} the
			// default becomes "B" even when defaultDevice is "A". The check reads the inner
			// datasheets directly, so the fallback list in SupportedMeasurementTypes below never
			// affects this choice.
			if (!CounterInputDatasheets.Any(kvp => kvp.Value.SupportedMeasurementTypes.Any()))
				DefaultCounterInputDevice = defaultDevice;
			else
				DefaultCounterInputDevice = CounterInputDatasheets
					.First(kvp => kvp.Value.SupportedMeasurementTypes.Any()).Key;
		}

		/// <summary>
		/// Keyed by device name. It holds the same entries as the dictionary given to the base
		/// constructor, typed for counter-input access.
		/// </summary>
		private IDictionary<string, ICounterInputDatasheet> CounterInputDatasheets { get; }

		/// <summary>
		/// Looked up on every read rather than cached, so it follows any later change to
		/// DefaultCounterInputDevice. If the name is not a key of the dictionary, the indexer
		/// throws KeyNotFoundException. That can happen when the caller's defaultDevice is used and
		/// is not among the datasheets.
		/// </summary>
		private ICounterInputDatasheet DefaultCounterInputDatasheet
			=> CounterInputDatasheets[DefaultCounterInputDevice];

		/// <summary>
		/// Settable inside the assembly. Assigning it redirects every default-valued property and
		/// every default terminal to a different device's datasheet.
		/// </summary>
		internal string DefaultCounterInputDevice { get; set; }

		#region ICounterInputDatasheet Members

		/// <inheritdoc/>
		public double MinimumRate
		{
			// Takes the smallest minimum rate across all devices that yield one, so the composite
			// accepts the lowest rate any single device allows.
			get
			{
				// Collects only the rates that were actually obtained, so devices for which
				// TryGetValue fails are left out of the minimum instead of adding a placeholder.
				var rateMins = new List<double>();
				// Visits every device, not only the default one.
				foreach (var datasheet in CounterInputDatasheets.Values)
				{
					// Declared outside the call so it can receive the out argument. It is read
					// only when TryGetValue returns true.
					double rateMin;
					// The lambda defers reading datasheet.MinimumRate to the base helper, which
					// decides whether a value is available. Each loop iteration captures its own
					// datasheet variable, so each lambda reads the device of that iteration.
					if (TryGetValue(() => datasheet.MinimumRate, out rateMin))
						rateMins.Add(rateMin);
				}
				// Enumerable.Min on an empty List<double> throws InvalidOperationException. A
				// result therefore needs at least one device to yield a rate. With rates 100 and
				// 20 from two devices the result is 20.
				return rateMins.Min();
			}
		}

		/// <inheritdoc/>
		public string DutyCycleDefaultTerminal
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.DutyCycleDefaultTerminal,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string EventCounterDefaultTerminal
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.EventCounterDefaultTerminal,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string FrequencyCounterDefaultTerminal
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.FrequencyCounterDefaultTerminal,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string PulseWidthCounterDefaultTerminal
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.PulseWidthCounterDefaultTerminal,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string PositionDefaultTerminalA
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.PositionDefaultTerminalA,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string PositionDefaultTerminalB
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.PositionDefaultTerminalB,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string PositionDefaultTerminalZ
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.PositionDefaultTerminalZ,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string VelocityDefaultTerminalA
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.VelocityDefaultTerminalA,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public string VelocityDefaultTerminalB
			=> GetValueOrDefaultAndPrependDeviceName(
				() => DefaultCounterInputDatasheet.VelocityDefaultTerminalB,
				DefaultCounterInputDevice);

		/// <inheritdoc/>
		public double AngularDefaultPulseRatio => DefaultCounterInputDatasheet.AngularDefaultPulseRatio;

		/// <inheritdoc/>
		public double LinearDefaultPulseRatio => DefaultCounterInputDatasheet.LinearDefaultPulseRatio;

		/// <inheritdoc/>
		public EncoderType2 EncoderDefaultDecodingType
			=> DefaultCounterInputDatasheet.EncoderDefaultDecodingType;

		/// <inheritdoc/>
		public double AngularPositionDefaultMaximumValue
			=> DefaultCounterInputDatasheet.AngularPositionDefaultMaximumValue;

		/// <inheritdoc/>
		public double LinearPositionDefaultMaximumValue
			=> DefaultCounterInputDatasheet.LinearPositionDefaultMaximumValue;

		/// <inheritdoc/>
		public double AngularVelocityDefaultMaximumValue
			=> DefaultCounterInputDatasheet.AngularVelocityDefaultMaximumValue;

		/// <inheritdoc/>
		public double LinearVelocityDefaultMaximumValue
			=> DefaultCounterInputDatasheet.LinearVelocityDefaultMaximumValue;

		/// <inheritdoc/>
		public double AngularPositionDefaultMinimumValue
			=> DefaultCounterInputDatasheet.AngularPositionDefaultMinimumValue;

		/// <inheritdoc/>
		public double LinearPositionDefaultMinimumValue
			=> DefaultCounterInputDatasheet.LinearPositionDefaultMinimumValue;

		/// <inheritdoc/>
		public double AngularVelocityDefaultMinimumValue
			=> DefaultCounterInputDatasheet.AngularVelocityDefaultMinimumValue;

		/// <inheritdoc/>
		public double LinearVelocityDefaultMinimumValue
			=> DefaultCounterInputDatasheet.LinearVelocityDefaultMinimumValue;

		/// <inheritdoc/>
		public IEnumerable<double> FrequencyRange
		{
			// Builds a new list on each read, so callers never share or modify the inner
			// datasheets' sequences.
			get
			{
				// Concatenates every device's range values in dictionary order without Distinct.
				// Two devices reporting [a, b] and [c, d] give [a, b, c, d].
				var frequencies = CounterInputDatasheets.Values
					.SelectMany(d => d.FrequencyRange).ToList();
				// When no device reports any frequency values, a fixed pair is substituted so
				// callers always receive a non-empty range.
				if (!frequencies.Any())
					frequencies.AddRange(new double[] { 6250, 10000000 });
				// Returned as a List behind IEnumerable. Every read produces a fresh list,
				// including when the fallback pair was added.
				return frequencies;
			}
		}

		/// <inheritdoc/>
		public IEnumerable<Edge1> SupportedActiveEdges
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedActiveEdges).Distinct();

		/// <inheritdoc/>
		public IEnumerable<CountDirection1> SupportedCountDirections
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedCountDirections).Distinct();

		/// <inheritdoc/>
		public IEnumerable<SourceSelection> SupportedCountDirectionControlTypes
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedCountDirectionControlTypes).Distinct();

		/// <inheritdoc/>
		public IEnumerable<CIMeasurementType> SupportedMeasurementTypes
		{
			// Unlike the constructor's check, this property never reports an empty set, because it
			// falls back to a fixed list of types.
			get
			{
				// Joins the measurement types of all devices and removes duplicates. A type
				// supported by two devices appears once, at the position where it is first
				// encountered.
				var types = CounterInputDatasheets.Values
					.SelectMany(d => d.SupportedMeasurementTypes).Distinct().ToList();
				// Reached only when no device lists any measurement type. In that case the
				// constructor has also fallen back to the caller's defaultDevice.
				if (!types.Any())
				{
					// The fallback lists five types: angular encoder, linear encoder, edge
					// counting, frequency and pulse width. It is added in that order.
					types.AddRange(new[] {
						CIMeasurementType.AngularEncoder,
						CIMeasurementType.LinearEncoder,
						CIMeasurementType.CountEdges,
						CIMeasurementType.Frequency,
						CIMeasurementType.PulseWidth
					});
				}
				// A new list is returned on each read, so edits by a caller do not change later
				// results.
				return types;
			}
		}

		/// <inheritdoc/>
		public IEnumerable<SourceSelection> SupportedResetControlTypes
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedResetControlTypes).Distinct();

		/// <inheritdoc/>
		public IEnumerable<SampleTimingType> SupportedTimingTypes
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedTimingTypes).Distinct();

		/// <inheritdoc/>
		public bool SupportsMultipleCounters
			=> CounterInputDatasheets.Values.Any(d => d.SupportsMultipleCounters);

		/// <inheritdoc/>
		public CounterFrequencyMethod FrequencyMeasurementMethod
			=> DefaultCounterInputDatasheet.FrequencyMeasurementMethod;

		/// <inheritdoc/>
		public IEnumerable<InputTermCfg> SupportedTerminalConfigurations
			=> CounterInputDatasheets.Values
				.SelectMany(d => d.SupportedTerminalConfigurations).Distinct();

		/// <inheritdoc/>
		public bool SupportsVoltageThreshold
			=> CounterInputDatasheets.Values.Any(d => d.SupportsVoltageThreshold);

		/// <inheritdoc/>
		public bool SupportsPerTerminalVoltageThreshold
			=> CounterInputDatasheets.Values.Any(d => d.SupportsPerTerminalVoltageThreshold);

		/// <inheritdoc/>
		public IEnumerable<double> VoltageThresholdRange
			=> CounterInputDatasheets.Values.SelectMany(d => d.VoltageThresholdRange);

		/// <inheritdoc/>
		public double DefaultVoltageThreshold => DefaultCounterInputDatasheet.DefaultVoltageThreshold;

		/// <inheritdoc/>
		public bool SupportsPerTerminalHysteresis
			=> CounterInputDatasheets.Values.Any(d => d.SupportsPerTerminalHysteresis);

		/// <inheritdoc/>
		public IEnumerable<double> HysteresisRange
			=> CounterInputDatasheets.Values.SelectMany(d => d.HysteresisRange);

		/// <inheritdoc/>
		public double DefaultHysteresis => DefaultCounterInputDatasheet.DefaultHysteresis;

		/// <inheritdoc/>
		public IEnumerable<LogicLvlBehavior> SupportedLogicLevelBehaviors
			=> CounterInputDatasheets.Values.SelectMany(d => d.SupportedLogicLevelBehaviors).Distinct();

		/// <inheritdoc/>
		public bool SupportsDigitalFilter
			=> CounterInputDatasheets.Values.Any(d => d.SupportsDigitalFilter);

		/// <inheritdoc/>
		public IEnumerable<double> CustomDigitalFilterMinimumPulseWidthRanges
			=> CounterInputDatasheets.Values.SelectMany(d => d.CustomDigitalFilterMinimumPulseWidthRanges);

		/// <inheritdoc/>
		public IEnumerable<double> SupportedLowpassFilterCutoffs
			=> CounterInputDatasheets.Values.SelectMany(d => d.SupportedLowpassFilterCutoffs);

		/// <inheritdoc/>
		public bool SupportsFilterEnable
			=> CounterInputDatasheets.Values.Any(d => d.SupportsFilterEnable);

		/// <inheritdoc/>
		public bool DefaultFilterEnableValue
			=> CounterInputDatasheets.Values.Any(d => d.DefaultFilterEnableValue);

		/// <inheritdoc/>
		public bool FilterMustBeEnabled
			=> CounterInputDatasheets.Values.Any(d => d.FilterMustBeEnabled);

		/// <inheritdoc/>
		public bool SupportsFilterFrequency
			=> CounterInputDatasheets.Values.Any(d => d.SupportsFilterFrequency);

		/// <inheritdoc/>
		public bool SupportsFilterOrder
			=> CounterInputDatasheets.Values.Any(d => d.SupportsFilterOrder);

		/// <inheritdoc/>
		public IEnumerable<uint> BrickwallFilterOrders
			=> CounterInputDatasheets.Values.SelectMany(d => d.BrickwallFilterOrders);

		/// <inheritdoc/>
		public IEnumerable<double> BrickwallFilterSampleRateDivisors
			=> CounterInputDatasheets.Values.SelectMany(d => d.BrickwallFilterSampleRateDivisors);

		/// <inheritdoc/>
		public IEnumerable<uint> CombFilterOrders
			=> CounterInputDatasheets.Values.SelectMany(d => d.CombFilterOrders);

		/// <inheritdoc/>
		public IEnumerable<double> CombFilterSampleRateDivisors
			=> CounterInputDatasheets.Values.SelectMany(d => d.CombFilterSampleRateDivisors);

		/// <inheritdoc/>
		public IEnumerable<uint> ButterworthFilterOrders
			=> CounterInputDatasheets.Values.SelectMany(d => d.ButterworthFilterOrders);

		/// <inheritdoc/>
		public IEnumerable<double> ButterworthSampleClockTimebaseMultipliers
			=> CounterInputDatasheets.Values.SelectMany(d => d.ButterworthSampleClockTimebaseMultipliers);

		/// <inheritdoc/>
		public IEnumerable<double> ButterworthCutoffFrequencies
			=> CounterInputDatasheets.Values.SelectMany(d => d.ButterworthCutoffFrequencies);

		/// <inheritdoc/>
		public IEnumerable<double> ButterworthCutOffFrequencyRanges
			=> CounterInputDatasheets.Values.SelectMany(d => d.ButterworthCutOffFrequencyRanges);

		/// <inheritdoc/>
		public bool ButterworthFilterCutoffFrequencyDependsOnTimebase
			=> CounterInputDatasheets.Values.Any(d => d.ButterworthFilterCutoffFrequencyDependsOnTimebase);

		/// <inheritdoc/>
		public bool SupportsFilterResponse
			=> CounterInputDatasheets.Values.Any(d => d.SupportsFilterResponse);

		/// <inheritdoc/>
		public IEnumerable<FilterResponse1> SupportedFilterResponses
			=> CounterInputDatasheets.Values.SelectMany(d => d.SupportedFilterResponses);

		/// <inheritdoc/>
		public FilterResponse1 DefaultFilterResponse => DefaultCounterInputDatasheet.DefaultFilterResponse;

		/// <inheritdoc/>
		public IEnumerable<double> SupportedDiscreteFilterFrequencies
			=> CounterInputDatasheets.Values.SelectMany(d => d.SupportedDiscreteFilterFrequencies);

		/// <inheritdoc/>
		public IEnumerable<double> SupportedHardwareDefinedFilterCutoffs
			=> CounterInputDatasheets.Values.SelectMany(d => d.SupportedHardwareDefinedFilterCutoffs);

		/// <inheritdoc/>
		public bool SupportsPerChannelFilterSettings
			=> CounterInputDatasheets.Values.Any(d => d.SupportsPerChannelFilterSettings);

		#endregion
	}
}
