using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of supported packet detecion modes for a network adapter.
    /// </summary>
    [Flags]
    public enum TcpPacketDetection : uint
    {
        /// <summary>
        /// No Detection Mode Specified
        /// </summary>
        None = 0,

        /// <summary>
        /// Standard interrupt detection mode.
        /// </summary>
        LineInterrupt = 1,

        /// <summary>
        /// Polling detection mode.
        /// </summary>
        Polling = 2,

        /// <summary>
        /// PCI message signalled interrupt detection mode.
        /// </summary>
        SignaledInterrupt = 4
    }
}
