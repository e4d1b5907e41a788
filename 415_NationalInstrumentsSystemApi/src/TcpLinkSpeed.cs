/*
 * Link speed flags: wired speeds use the low bits 0x01 to 0x40 and WLAN standards use bits from
 * 0x20000 up, so one value can hold both.
 */
namespace NationalInstruments.SystemApi {
  using System;

  [Flags]
  public enum TcpLinkSpeed : uint {
    None = 0x00000000,

    Auto = 0x00000001,

    TenMbHalf = 0x00000002,

    TenMbFull = 0x00000004,

    HundredMbHalf = 0x00000008,

    HundredMbFull = 0x00000010,

    GigabitHalf = 0x00000020,

    GigabitFull = 0x00000040,

    Wlan80211a = 0x00020000,

    Wlan80211b = 0x00040000,

    Wlan80211g = 0x00080000,

    Wlan80211n = 0x00100000,

    Wlan80211n5GHz = 0x00200000,
  }
}
