/*
 * Adds only the thermocouple type to range configuration.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IThermocoupleConfigurationMediator : IRangeConfigurationMediator
    {
        ThermocoupleType ThermocoupleType { get; }
    }
}
