/*
 * Each value equals its divisor, with no scaling as 1.
 */
namespace NationalInstruments.CWIMAQControls {
  public enum CWIMAQScaleModes {
    cwimaqScaleNone = 1,
    cwimaqScaleDiv2 = 2,
    cwimaqScaleDiv4 = 4,
    cwimaqScaleDiv8 = 8
  }
}
