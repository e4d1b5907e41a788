/*
 * Registration choices with implicit values 0 for none and 1 for perspective.
 */
namespace NationalInstruments.CWIMAQControls {
  public enum CWIMAQRegistrationMethods {
    cwimaqNoRegistration,
    cwimaqPerspectiveRegistration
  }
}
