/*
 * Up and Down use five-digit codes, while the two externally controlled directions use 2 and 3.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CountDirection
    {
        Up = 10128,
        Down = 10124,
        PfiExternallyControlled = 2,
        RtsiExternallyControlled = 3,
    }
}
