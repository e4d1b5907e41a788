/*
 * Holds one session identifier fixed at construction and returns it boxed and unboxed as
 * TValueType, which succeeds only when TValueType is int.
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
