/*
 * An ILogger whose Warn ignores every call, so warnings are silently discarded.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed class NullLogger : ILogger
	{
		public void Warn(int code, string message)
		{
		}
	}
}
