/*
 * Selects row or column, with implicit values 0 and 1.
 */
namespace NationalInstruments.CWIMAQControls {
  public enum CWIMAQRowColumn {
    cwimaqRow,
    cwimaqColumn
  }
}
