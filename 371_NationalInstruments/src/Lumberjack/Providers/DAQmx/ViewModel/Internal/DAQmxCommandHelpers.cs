/*
 * Builds DAQmx command IDs by appending a suffix to one shared prefix, so "Pinout" becomes
 * "NI.FlexLogger.DAQmxCommands:Pinout".
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class DAQmxCommandHelpers
    {
        public const string CommandPrefix = "NI.FlexLogger.DAQmxCommands:";

        public static string CreateUniqueId(string commandSuffix)
        {
            return CommandPrefix + commandSuffix;
        }
    }
}
