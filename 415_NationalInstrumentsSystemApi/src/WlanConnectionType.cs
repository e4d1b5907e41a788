/*
 * WLAN connection type flags, with None as zero and two single bits.
 */
namespace NationalInstruments.SystemApi {
  using System;



  [Flags]
  public enum WlanConnectionType : uint {

    None = 0x00,


    Infrastructure = 0x01,
    
    AdHoc = 0x02,

  }
}
