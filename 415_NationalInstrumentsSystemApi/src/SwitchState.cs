/*
 * Unsigned on/off value, where zero means Disabled.
 */
namespace NationalInstruments.SystemApi {
  public enum SwitchState : uint {
    Disabled = 0x00,
    Enabled = 0x01,
  }
}
