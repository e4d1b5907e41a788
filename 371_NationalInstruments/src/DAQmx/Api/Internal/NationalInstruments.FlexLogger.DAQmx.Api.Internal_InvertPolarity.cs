/*
 * Gives a two-state polarity flag: 0 leaves polarity alone, 1 inverts it.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InvertPolarity
    {
        DoNotInvertPolarity = 0,
        InvertPolarity = 1
    }
}
