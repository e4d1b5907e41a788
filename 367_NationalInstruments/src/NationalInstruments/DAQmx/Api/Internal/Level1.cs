/*
 * Defines High and Low as explicit, non-adjacent integers rather than 0 and 1.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum Level1 : int
{
High = 10192,
Low = 10214,
}
}
