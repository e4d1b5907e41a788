/*
 * Names the edge to count; Rising's code is one above Falling's.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CountEdges
    {
        Rising = 0x278f,
        Falling = 0x278e
    }
}
