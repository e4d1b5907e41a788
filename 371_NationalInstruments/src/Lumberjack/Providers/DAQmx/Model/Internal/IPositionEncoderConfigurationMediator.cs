/*
 * Position encoder settings: the Z index value, also in unscaled form, whether the Z pulse is
 * used, units per pulse, and the initial value.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IPositionEncoderConfigurationMediator : ICounterInputConfigurationMediator
    {
        double ZIndexValue { get; }
        double UnscaledZIndexValue { get; }
        bool UseZPulse { get; }
        double UnitPerPulse { get; }
        double InitialValue { get; }
    }
}
