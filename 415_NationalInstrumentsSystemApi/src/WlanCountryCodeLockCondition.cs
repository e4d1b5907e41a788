/*
 * Plain choices for when the WLAN country code lock applies.
 */
namespace NationalInstruments.SystemApi {

  public enum WlanCountryCodeLockCondition : uint {
    
    Never = 0x00,
    
    Always = 0x01,
    
    IfAdapterEnabled = 0x02,
    
  }
}
