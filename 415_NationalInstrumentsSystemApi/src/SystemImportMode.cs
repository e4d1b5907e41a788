/*
 * Four plain import choices for a system, numbered 0 to 3.
 */
namespace NationalInstruments.SystemApi {
	
	public enum SystemImportMode {

    MatchExistingOrFail = 0x00,

    MatchExistingOrIgnore = 0x01,

    ImportOrFail = 0x02,

    ImportOrIgnore = 0x03,
	}
}
