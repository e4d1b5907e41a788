/*
 * RTD settings on top of resistance configuration: alpha coefficient, R0, the A, B and C
 * coefficients, excitation value and maximum RTD resistance range, which match the inputs of the
 * native RTD conversions.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IRtdConfigurationMediator : IResistanceConfigurationMediator
    {
        RtdAlphaCoefficient AlphaCoefficient { get; }
        double R0 { get; }
        double A { get; }
        double B { get; }
        double C { get; }
        double ExcitationValue { get; }
        ValueAndUnit<Range<double>> MaximumRtdResistanceRange { get; }
    }
}
