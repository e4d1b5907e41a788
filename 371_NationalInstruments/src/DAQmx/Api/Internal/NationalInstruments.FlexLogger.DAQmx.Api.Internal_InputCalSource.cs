/*
 * Lists three calibration input sources, numbered 0 to 2 in declaration order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InputCalSource
    {
        Loopback0 = 0,
        Loopback180 = 1,
        Ground = 2
    }
}
