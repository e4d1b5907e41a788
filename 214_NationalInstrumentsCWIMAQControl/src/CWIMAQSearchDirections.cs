/*
 * Four scan directions with implicit values 0 through 3.
 */
namespace NationalInstruments.CWIMAQControls {
  public enum CWIMAQSearchDirections {
    cwimaqLeftToRight,
    cwimaqRightToLeft,
    cwimaqTopToBottom,
    cwimaqBottomToTop
  }
}
