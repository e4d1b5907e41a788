/*
 * Two window type codes, Rectangular and KaiserBessel. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum WindowType1
    {
        Rectangular = 10275,
        KaiserBessel = 10074,
    }
}
