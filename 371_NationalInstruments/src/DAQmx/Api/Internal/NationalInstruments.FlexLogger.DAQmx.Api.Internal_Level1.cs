/*
 * Lists the high and low levels, each with its own fixed number.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum Level1
    {
        High = 10192,
        Low = 10214
    }
}
