/*
 * Sync link kinds start at one, so zero names no member.
 */
namespace NationalInstruments.SystemApi {
  public enum SyncLinkType : uint {

    RTSI = 0x01,

    PXI_TRIG = 0x02,

  }
}
