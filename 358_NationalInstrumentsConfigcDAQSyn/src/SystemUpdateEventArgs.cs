/*
 * Flags telling MySystemUpdated handlers whether real or simulated chassis changed.
 */
using System;

namespace NationalInstruments.Config.cDAQSync
{
    public class SystemUpdateEventArgs : EventArgs
    {
        public bool ChassisUpdated { get; set; }
        public bool SimulatedChassisUpdated { get; set; }
    }
}
