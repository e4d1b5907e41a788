/*
 * Names the FFT core's implementation choices: pipelined streaming I/O, or radix-based burst I/O.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    public enum Implementation
    {
        pipelined_streaming_io,
        radix_4_burst_io,
        radix_2_burst_io,
        radix_2_lite_burst_io
    }
}
