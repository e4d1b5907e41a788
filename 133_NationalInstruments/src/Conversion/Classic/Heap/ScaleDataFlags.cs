/*
 * Bit flags for scale data; each named bit is a distinct power of two, so values combine with
 * bitwise OR, e.g. AutoScale with ExpandDigitalBuses stores 5.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/Graph.h#419")]
    public enum ScaleDataFlags : int
    {
        AutoScale = 1,
        /// <summary>No flag set (DigitalWaveformGraphInitializer tests for it).</summary>
        Empty = 0,

        AutoScaleLocked = 2,
        ExpandDigitalBuses = 4,
        AutoSizeDigitalTrace = 8,
    }
}
