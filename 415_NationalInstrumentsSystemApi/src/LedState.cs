/*
 * LED states as bit flags: Off is zero, and each other state is one bit, so states may combine.
 */
namespace NationalInstruments.SystemApi {
  using System;



  [Flags]
  public enum LedState : uint {

    Off = 0x00,

    SolidGreen = 0x01,

    SolidYellow = 0x02,

    BlinkingGreen = 0x04,

    BlinkingYellow = 0x08,
    
  }
}
