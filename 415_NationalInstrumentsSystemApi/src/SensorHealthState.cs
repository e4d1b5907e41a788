/*
 * Sensor health levels rise from Normal at zero, and Unknown is -1.
 */
namespace NationalInstruments.SystemApi {

  public enum SensorHealthState {


    Unknown = -1,

      
    Normal = 0,

      
    ExceedsUserDefinedThreshold = 1,

      
    OutOfSpec = 2,

      
    RiskOfDamage = 3,

  }
}
