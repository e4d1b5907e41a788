/*
 * Symmetry axes as bit flags in one byte; Horizontal with Vertical stores 3.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    public enum Symmetry : byte
    {
        Horizontal = 1,
        Vertical = 2,
        Diagonal = 4,
    }
}
