/*
 * Packet detection methods as single-bit flags, with None as zero.
 */
namespace NationalInstruments.SystemApi {
  using System;

  [Flags]
  public enum TcpPacketDetection : uint {
    
    None = 0x00,

    LineInterrupt = 0x01,

    Polling = 0x02,

    SignaledInterrupt = 0x04,

  }
}
