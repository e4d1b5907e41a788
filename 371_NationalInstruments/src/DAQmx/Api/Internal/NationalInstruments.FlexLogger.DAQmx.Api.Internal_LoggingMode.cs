/*
 * Lists three logging modes: off, log only, or log while also reading.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LoggingMode
    {
        Off = 10231,
        Log = 15844,
        LogAndRead = 15842
    }
}
