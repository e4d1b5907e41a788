using System;
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using Ivi.Driver;
using IviScope = Ivi.Scope;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the external calibration sub object.
    /// </summary>
    public sealed class ScopeExternalCalibration : ScopeSubObject
    {
        internal ScopeExternalCalibration(TelveRex session)
            : base(session)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the temperature, in degrees Celsius, at which the device was last externally calibrated.
        /// </summary>
        public double ExternalCalibrationTemperature
        {
            get
            {
                // Calibration values are read under the session lock so that the read cannot
                // interleave with other calls on the same session.
                using (Session.Utility.Lock())
                {
                    // The argument 1 is passed as given to the implementation and is the same for
                    // both the temperature and the date.
                    return Session.Impl.GetCalibrationTemperature(1);
                }
            }
        }

        /// <summary>
        /// Gets the date and time of the last external calibration performed on the device.
        /// </summary>
        public DateTime ExternalCalibrationDate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetCalibrationDate(1);
                }
            }
        }

        #endregion
    }
}
