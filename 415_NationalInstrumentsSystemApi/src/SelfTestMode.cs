/*
 * SelfTestMode picks one level; SelfTestModes holds the levels as bits, so casting between them
 * shifts meaning, for example Basic 0 becomes None.
 */
namespace NationalInstruments.SystemApi {
	using System;



  public enum SelfTestMode {

    Basic = 0x00,
    
    Intermediate = 0x01,
    
    Full = 0x02,

  }

  [Flags]
  public enum SelfTestModes : uint {

    None = 0x00,

    Basic = 0x01,

    Intermediate = 0x02,

    Full = 0x04,
  }
}
