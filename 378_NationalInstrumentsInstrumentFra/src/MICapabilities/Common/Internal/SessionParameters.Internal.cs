namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>
    /// Driver Session parameters related utility class which encapsulate the driver session identifiers.
    /// </summary>
	internal sealed class SessionParameters : ISessionParameters
	{
		public SessionParameters(int sessionIdentifier)
		{
			this.sessionIdentifier = sessionIdentifier;
		}

		/// <summary>
		/// Unboxes the stored int, so asking for any type other than int throws
		/// InvalidCastException.
		/// </summary>
		public TValueType GetSessionIdentifier<TValueType>()
		{
			return (TValueType)(object)sessionIdentifier;
		}

		private readonly int sessionIdentifier;
	}
}
