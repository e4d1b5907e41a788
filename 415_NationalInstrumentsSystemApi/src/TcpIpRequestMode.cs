/*
 * TCP/IP address request modes as single-bit flags, with None as zero.
 */
namespace NationalInstruments.SystemApi {
  using System;



  [Flags]
  public enum TcpIpRequestMode : uint {

    None = 0x00000000,


    Static = 0x00000001,

    DhcpLinkLocal = 0x00000002,

    LinkLocalOnly = 0x00000004,

    DhcpOnly = 0x00000008,
  }
}
