using System;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Flow control mode
    /// </summary>
    [Flags]
    public enum SerialFlowControlModes : uint
    {
        /// <summary>None</summary>
        None = 0x0,
        /// <summary>XOn/XOff Flow Control</summary>
        XOnXOff = 0x1,
        /// <summary>RTS/CTS Flow Control</summary>
        RtsCts = 0x2,
        /// <summary>DTR/DSR Flow Control</summary>
        DtrDsr = 0x4
    }
}
