/*
 * Enumerates four filter kinds; their declaration order sets underlying values zero through three.
 */
namespace NationalInstruments.Analysis.Internal
{
    internal enum FilterType
    {
        LowPass,
        HighPass,
        BandPass,
        BandStop
    }
}
