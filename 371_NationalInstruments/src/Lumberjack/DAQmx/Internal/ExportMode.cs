/*
 * Three consecutive export mode codes, 12476 to 12478. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ExportMode
    {
        NonInverted = 12476,
        Inverted = 12477,
        Delayed = 12478,
    }
}
