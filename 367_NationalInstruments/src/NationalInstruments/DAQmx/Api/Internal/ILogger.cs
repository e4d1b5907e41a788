/*
 * Declares a one-method warning sink that takes an integer code with a message.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal interface ILogger
	{
		void Warn(int code, string message);
	}
}
