/*
 * Starts at 1, so later members take 2, 3 and 4.
 */
namespace NationalInstruments.CWIMAQControls {
  public enum CWIMAQSearchStrategies {
    cwimaqConservativeSearch = 1,
    cwimaqBalancedSearch,
    cwimaqAggressiveSearch,
    cwimaqVeryAggressiveSearch
  }
}
