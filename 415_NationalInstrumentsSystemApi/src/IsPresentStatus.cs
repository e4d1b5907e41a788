/*
 * Presence status of an item; initializing and unknown take negative values.
 */
namespace NationalInstruments.SystemApi {

  public enum IsPresentStatus {

    Initializing = -2,

    Unknown = -1,

    NotPresent = 0,

    Present = 1,

  }
}
