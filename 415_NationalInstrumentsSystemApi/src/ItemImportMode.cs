/*
 * Plain, sequential choices from zero for how an item is handled on import.
 */
namespace NationalInstruments.SystemApi {

  public enum ItemImportMode {

    MatchExisting = 0x00,

    CreateNewReal = 0x01,

    CreateNewSimulated = 0x02,

    Ignore = 0x03,

    ImportOrFail = 0x04,

    ImportOrIgnore = 0x05,

  }
}
