/*
 * Extends IDatasheet with read-only queries describing a device's analog filter support. Boolean
 * members report whether enabling the filter, frequency, order and response are supported, whether
 * the filter must stay enabled, and whether settings can vary per channel. Enumerable members list
 * allowed cutoffs, frequencies, orders and rate factors. Typed members use FilterResponse1 from
 * the internal enum namespace.
 */
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
	internal interface IAnalogFilterCapabilities : IDatasheet
	{
        IEnumerable<double> SupportedLowpassFilterCutoffs { get; }
        bool SupportsFilterEnable { get; }
        bool DefaultFilterEnableValue { get; }
        bool FilterMustBeEnabled { get; }
        bool SupportsFilterFrequency { get; }
        bool SupportsFilterOrder { get; }
        /// <summary>
        /// Brickwall, comb and Butterworth settings each come as an order list beside a rate
        /// divisor or timebase multiplier list; the interface sets no rule linking the lengths of
        /// the lists.
        /// </summary>
        IEnumerable<uint> BrickwallFilterOrders { get; }
        IEnumerable<double> BrickwallFilterSampleRateDivisors { get; }
        IEnumerable<uint> CombFilterOrders { get; }
        IEnumerable<double> CombFilterSampleRateDivisors { get; }
        IEnumerable<uint> ButterworthFilterOrders { get; }
        IEnumerable<double> ButterworthSampleClockTimebaseMultipliers { get; }
        IEnumerable<double> ButterworthCutoffFrequencies { get; }
        IEnumerable<double> ButterworthCutOffFrequencyRanges { get; }
        bool ButterworthFilterCutoffFrequencyDependsOnTimebase { get; }
        bool SupportsFilterResponse { get; }
        IEnumerable<FilterResponse1> SupportedFilterResponses { get; }
        FilterResponse1 DefaultFilterResponse { get; }
        IEnumerable<double> SupportedDiscreteFilterFrequencies { get; }
        IEnumerable<double> SupportedHardwareDefinedFilterCutoffs { get; }
        bool SupportsPerChannelFilterSettings { get; }
	}
}
