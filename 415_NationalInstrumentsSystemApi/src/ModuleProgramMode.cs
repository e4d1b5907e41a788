/*
 * Module programming modes as bit flags that can combine; None is zero.
 */
namespace NationalInstruments.SystemApi {
  using System;

  [Flags]
  public enum ModuleProgramMode : uint {

    None = 0x00,

    RealtimeCpu = 0x01,

    RealtimeScan = 0x02,

    LabVIEWFpga = 0x04,

  }
}
