using System;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents a Self Calibration instrument complex entity.
    /// </summary>
    public sealed class ScopeSelfCalibration : ScopeSubObject
    {
        #region Constructors
        /// <summary>
        /// Only the driver creates this. Each call takes the session lock.
        /// </summary>
        internal ScopeSelfCalibration(TelveRex session)
            : base(session)
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reports the average device temperature of the last successful self-calibration. The temperature is expressed in degrees Celsius. 
        /// </summary>
        
        public double SelfCalibrationTemperature
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read under the session lock so that it cannot overlap a calibration running
                    // on another thread.
                    return Session.Impl.GetCalibrationTemperature(0);
                }
            }
        }
        /// <summary>
        /// Reports the date of the last successful self-calibration. The date is expressed in the UTC time system.
        /// </summary>
        
        public DateTime SelfCalibrationDate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetCalibrationDate(0);
                }
            }
        }
        #endregion
        #region Non-Property Methods
        /// <summary>
        /// Self-calibrates the device and stores the new calibration
        /// constants in the onboard EEPROM.
        /// </summary>
        /// <param name="option">Specifies whether the imported calibration constants apply to the whole digitizer or to individual channels.</param>
        
        public void SelfCalibrate(ScopeSelfCalibrationOption option)
        {
            using (Session.Utility.Lock())
            {
                // The option is passed as its integer value, so the enum numbering must match what
                // the driver expects.
                Session.Impl.SelfCalibrate((int)option);
            }
        }
        #endregion
        
    }
}
