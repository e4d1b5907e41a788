/*
 * Gives the three logging modes explicit integers; Log is numerically above LogAndRead.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LoggingMode : int
{
Off = 10231,
Log = 15844,
LogAndRead = 15842,
}
}
