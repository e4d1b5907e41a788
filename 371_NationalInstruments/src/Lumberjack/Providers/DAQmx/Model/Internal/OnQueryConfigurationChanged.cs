/*
 * Callback type that takes no arguments and returns nothing.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal delegate void OnQueryConfigurationChanged();
}
