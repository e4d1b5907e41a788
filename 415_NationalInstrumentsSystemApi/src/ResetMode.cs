/*
 * Two plain reset choices, numbered from zero.
 */
namespace NationalInstruments.SystemApi {
	public enum ResetMode {

    ReinitializeHardware = 0x00,

    ClearSoftwareSettings = 0x01
	}
}
