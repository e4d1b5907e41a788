/*
 * Hardware states spaced in steps of 100 from Idle at 0 to Done at 600, with HardwareError set
 * apart at 1000.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HardwareState
    {
        Idle = 0,
        WaitingForStartTrigger = 100,
        Running = 200,
        WaitingForReferenceTrigger = 300,
        Paused = 400,
        WaitingForAdvanceTrigger = 500,
        Done = 600,
        HardwareError = 1000,
    }
}
