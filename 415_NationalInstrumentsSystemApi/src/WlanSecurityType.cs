/*
 * WLAN security type flags, with None as zero.
 */
namespace NationalInstruments.SystemApi {
  using System;

  [Flags]
  public enum WlanSecurityType: uint {

    None = 0x00000000,

    NotSupported = 0x00000001,

    Open = 0x00000002,

    Wep = 0x00000004,

    WpaPsk = 0x00000008,

    WpaEap = 0x00000010,

    Wpa2Psk = 0x00000020,

    Wpa2Eap = 0x00000040,

    /// <summary>
    /// 0x7E covers every bit from Open to Wpa2Eap and leaves out NotSupported at 0x01.
    /// </summary>
    All = 0x0000007E,
  }
}
