/*
 * Adds bridge settings on top of range configuration: the chosen bridge configuration and the
 * supported list, bridge resistance, initial offset with its unit, quarter-bridge completion
 * resistor values and shunt calibration data.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IBridgeConfigurationMediator : IRangeConfigurationMediator
    {
        BridgeConfiguration BridgeConfiguration { get; }
        IReadOnlyList<BridgeConfiguration> SupportedBridgeConfigurations { get; }
        double BridgeResistance { get; }
        ValueAndUnit<double> InitialBridgeOffset { get; }
        IEnumerable<double> QuarterBridgeCompletionResistorValues { get; }
        double ShuntCalibrationGainAdjustment { get; }
        bool SupportsShuntCalibration { get; }
    }
}
