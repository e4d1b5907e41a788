/*
 * Logger that discards every warning passed to it.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    sealed class NullLogger : ILogger
    {
        public void Warn(int code, string message)
        {
            // ignore this message
        }
    }
}
