/*
 * Two-value layout choice; Interleaved is zero, so it is the default value.
 */
namespace NationalInstruments.Analysis.Internal
{
    internal enum OutputLayout
    {
        Interleaved = 0,
        Planar = 1
    }
}
