using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Defines the error codes returned by the Capabilities Providers during various operations
    /// </summary>
    internal static class CapabilitiesProviderErrorCodes
    {
        /// <summary>
        /// Both codes are negative, so callers that treat any negative status as a failure catch
        /// them; the values must stay as they are wherever they are matched numerically.
        /// </summary>
        public const int CapabilitiesProviderMemroyFullError = -52000;
        public const int CapabilitiesProviderInvalidParameterError = -52005;
    }
}
