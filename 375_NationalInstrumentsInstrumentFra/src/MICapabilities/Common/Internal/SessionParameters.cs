namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class to provide Session Identifier. Session Identifier is an unique value per device.
    /// </summary>
    internal sealed class SessionParameters : ISessionParameters
    {
        /// <summary>
        /// The session identifier.
        /// </summary>
        private readonly int sessionIdentifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionParameters"/> class.
        /// </summary>
        /// <param name="sessionIdentifier">The session identifier.</param>   
        public SessionParameters(int sessionIdentifier)
        {
            this.sessionIdentifier = sessionIdentifier;
        }

        /// <summary>
        /// Gets the session identifier.
        /// </summary>
        /// <typeparam name="TValueType">The type of the value type.</typeparam>
        /// <returns>Session Identifier.</returns>
        public TValueType GetSessionIdentifier<TValueType>()
        {
            // Boxing then unboxing means TValueType must be exactly int; any other type throws
            // InvalidCastException.
            return (TValueType)(object)this.sessionIdentifier;
        }
    }
}
