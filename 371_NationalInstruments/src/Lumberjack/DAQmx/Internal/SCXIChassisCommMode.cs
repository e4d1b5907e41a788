/*
 * Three consecutive chassis communication codes, 13606 to 13608. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SCXIChassisCommMode
    {
        PXIBackplane = 13606,
        FrontConnector = 13607,
        SCXI1600 = 13608,
    }
}
