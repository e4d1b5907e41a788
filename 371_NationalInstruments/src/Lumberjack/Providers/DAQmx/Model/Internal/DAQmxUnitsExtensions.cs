using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// The units DAQmx measures in (declared in no file; named by the bridge sensor model).
    /// </summary>
    internal static class DAQmxUnitsExtensions
    {
        /// <summary>
        /// The electrical unit of a strain (bridge) measurement and its offset: the bridge's output per volt of excitation.
        /// </summary>
        public static Unit StrainElectricalMeasurementUnits => Unit.MillivoltsPerVolt;
    }
}
