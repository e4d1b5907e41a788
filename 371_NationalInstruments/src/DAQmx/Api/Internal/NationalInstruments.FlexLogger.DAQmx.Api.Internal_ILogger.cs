/*
 * Declares a warning sink that takes a numeric code and a message text.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal interface ILogger
    {
        void Warn(int code, string message);
    }
}
