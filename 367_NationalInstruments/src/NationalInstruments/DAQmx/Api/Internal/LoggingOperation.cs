/*
 * Gives four logging operations explicit integers; Open sits far below the other three.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LoggingOperation : int
{
Open = 10437,
OpenOrCreate = 15846,
CreateOrReplace = 15847,
Create = 15848,
}
}
