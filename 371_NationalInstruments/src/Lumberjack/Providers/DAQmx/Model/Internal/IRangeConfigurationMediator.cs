/*
 * Base range settings for the voltage, current, bridge, resistance, thermocouple and counter
 * mediators. It pairs physical and electrical units with an electrical unit converter and lists
 * the supported electrical ranges. It also exposes the hardware range flag and value, the physical
 * limits, unscaled actual limits and the user alias.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IRangeConfigurationMediator : IConfigurationMediator
    {
        Unit PhysicalUnits { get; }
        Unit ElectricalUnits { get; }
        IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges { get; }
        IUnitConverter ElectricalUnitConverter { get; }
        bool UseHardwareRange { get; }
        ValueAndUnit<Range<double>> HardwareRange { get; }
        double PhysicalMaximum { get; }
        double PhysicalMinimum { get; }
        Range<double> PossiblePhysicalRange { get; }
        double UnscaledActualMaximum { get; }
        double UnscaledActualMinimum { get; }
        string UserAlias { get; }
    }
}
