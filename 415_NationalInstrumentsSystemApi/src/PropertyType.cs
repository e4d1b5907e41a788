/*
 * Type codes for property values, numbered 0 to 7 with Unknown as zero.
 */
namespace NationalInstruments.SystemApi {
  public enum PropertyType {

    Unknown = 0x00,

    Bool = 0x01,

    Int = 0x02,

    UnsignedInt = 0x03,

    Double = 0x04,

    Guid = 0x05,

    UnicodeString = 0x06,

    Timestamp = 0x07,
  }
}
