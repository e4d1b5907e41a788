/*
 * Extends IDatasheet with read-only analog capability queries: current and voltage ranges, minimum
 * rate, physical channel names, supported timing types, and supported and default current units.
 */
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
	internal interface IAnalogDatasheet : IDatasheet
	{
        IEnumerable<double> CurrentRanges { get; }
        double MinimumRate { get; }
        IEnumerable<string> PhysicalChannels { get; }
        IEnumerable<SampleTimingType> SupportedTimingTypes { get;}
        IEnumerable<double> VoltageRanges { get; }
        IEnumerable<CurrentUnits1> SupportedCurrentUnits { get; }
        CurrentUnits1 DefaultCurrentUnit { get; }
	}
}
