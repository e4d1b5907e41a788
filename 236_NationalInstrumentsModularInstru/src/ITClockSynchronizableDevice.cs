using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments
{
    /// <summary>
    /// A modular-instrument session that the NI-TClk synchronization library can synchronize with others: it
    /// hands out its native instrument handle.
    /// </summary>
    public interface ITClockSynchronizableDevice
    {
        HandleRef Handle { get; }
    }
}
