using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum that represents the health of sensor-based item 
    /// </summary>
    public enum SensorHealthState : int
    {
        /// <summary>
        /// Device or plug-in is not supplying this health information
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Normal health
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Sensor's measured value exceeds user-defined threshold
        /// </summary>
        ExceedsUserDefinedThreshold = 1,

        /// <summary>
        /// Sensor's measured value is out of product's defined specification
        /// </summary>
        OutOfSpec = 2,

        /// <summary>
        /// Sensor's measured value risks damaging product
        /// </summary>
        RiskOfDamage = 3
    }
}
