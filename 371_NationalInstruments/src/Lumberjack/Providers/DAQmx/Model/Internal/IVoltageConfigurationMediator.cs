/*
 * Adds only the coupling setting to range configuration.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IVoltageConfigurationMediator : IRangeConfigurationMediator
    {
        Coupling Coupling { get; }
    }
}
