/*
 * Priority class flags; Disabled is the set bit 0x01, so a zero value names no member.
 */
namespace NationalInstruments.SystemApi {
  using System;

  [Flags]
  public enum WlanQoSPriorityClass : uint {

    Disabled = 0x00000001,

    LowBackground = 0x00000002,

    NormalBestEffort = 0x00000004,

    HighVideo = 0x00000008,

    CriticalVoice = 0x00000010,

  }
}
