/*
 * Stores a session identifier and returns it by unboxing to the requested type. Asking for a type
 * the boxed int cannot unbox to, such as long, throws InvalidCastException.
 */
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal sealed class SessionParameters : ISessionParameters
    {
        private readonly int sessionIdentifier;

        public SessionParameters(int sessionIdentifier)
        {
            this.sessionIdentifier = sessionIdentifier;
        }

        public TValueType GetSessionIdentifier<TValueType>()
        {
            return (TValueType)(object)sessionIdentifier;
        }
    }
}
