/*
 * Lists four open or create choices for logging, each with its own fixed number.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LoggingOperation
    {
        Open = 10437,
        OpenOrCreate = 15846,
        CreateOrReplace = 15847,
        Create = 15848
    }
}
