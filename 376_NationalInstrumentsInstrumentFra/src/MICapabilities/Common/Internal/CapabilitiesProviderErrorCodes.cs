namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>
	/// Error codes returned by the capabilities provider.
	/// </summary>
	internal static class CapabilitiesProviderErrorCodes
	{
		/// <summary>
		/// Negative, following the convention that status codes below zero mean failure.
		/// </summary>
		public const int CapabilitiesProviderMemroyFullError = -52000;
		public const int CapabilitiesProviderInvalidParameterError = -52005;
	}
}
