/*
 * Plain, sequential WLAN connection states; the values are not bits, so they are not meant to be
 * combined.
 */
namespace NationalInstruments.SystemApi {

  public enum WlanConnectionStatus : uint {

    NotConnected = 0x00,
    
    Connected = 0x01,
    
    Associating = 0x02,
    
    Authenticating = 0x03,

    ConnectionFailed = 0x04,
    
    AuthenticationFailed = 0x05,
    
    Scanning = 0x06,
    
  }
}
