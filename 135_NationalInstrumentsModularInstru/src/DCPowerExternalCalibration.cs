using System;

using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver external calibration operation as a sub object containing methods of the NI-DCPower instrument driver external calibration operation class.
    /// </summary>
    public sealed class DCPowerExternalCalibration : DCPowerSubObject
    {
        /// <summary>
        /// Builds the instrument driver external calibration sub object that belongs to the NI-DCPower instrument driver object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerExternalCalibration(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>
        /// Specifies the calibration user-defined String.
        /// </summary>
        public string CalibrationUserDefinedInfo
        {
            get
            {
                // Each calibration accessor holds the session lock only for its single Impl call.
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetCalUserDefinedInfo();
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The string is passed to Impl.SetCalUserDefinedInfo as given.
                    // CalibrationUserDefinedInfoMaxSize reports the length limit that applies to
                    // it.
                    Session.Impl.SetCalUserDefinedInfo(value);
                }
            }
        }

        /// <summary>
        /// Indicates the maximum length of the calibration user-defined String.
        /// </summary>
        public int CalibrationUserDefinedInfoMaxSize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetCalUserDefinedInfoMaxSize();
                }
            }
        }

        /// <summary>
        /// Returns the number of months the instrument specifies between calibrations.
        /// </summary>
        /// <returns>
        /// Returns the number of months the instrument specifies between calibrations.
        /// </returns>
        public int GetExternalCalibrationRecommendedInterval()
        {
            using (Session.Utility.Lock())
            {
                // The result is a count of months, as returned by Impl.
                return Session.Impl.GetExtCalRecommendedInterval();
            }
        }

        /// <summary>
        /// Returns the date and time of the last external calibration.
        /// </summary>
        /// <returns>
        /// Returns the date and time of the last external calibration.
        /// </returns>
        public System.DateTime GetExternalCalibrationLastDateAndTime()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetExtCalLastDateAndTime();
            }
        }

        /// <summary>
        /// Queries the instrument or oscillator for the temperature as of the last external calibration.
        /// </summary>
        /// <returns>
        /// Returns the temperature at which the instrument was last calibrated.
        /// </returns>
        public double GetExternalCalibrationLastTemperature()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetExtCalLastTemp();
            }
        }
    }
}
