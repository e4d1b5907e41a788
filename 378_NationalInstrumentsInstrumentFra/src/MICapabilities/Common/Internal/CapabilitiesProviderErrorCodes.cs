namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal static class CapabilitiesProviderErrorCodes
    {
        // WARNING: Make sure the following constants stay in sync with the application exit codes in NIEnvCCapabilitiesProvider.h
        public const int CapabilitiesProviderMemroyFullError = -52000;

        public const int CapabilitiesProviderInvalidParameterError = -52005;
    }
}
