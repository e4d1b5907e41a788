/*
 * EAP method flags.
 */
namespace NationalInstruments.SystemApi {
  using System;


  [Flags]
  public enum WlanEapType : uint {

    None = 0x00,

    EapTls = 0x01,

    EapTtls = 0x02,

    EapFast = 0x04,

    Leap = 0x08,

    Peap = 0x10,

    /// <summary>
    /// 0x1F is the OR of all five EAP method bits.
    /// </summary>
    All = 0x1F,
  }
}
