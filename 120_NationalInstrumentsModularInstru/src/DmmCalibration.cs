using System;
using System.Text;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NumberOfHours = System.Int32;
using NumberOfDays = System.Int32;


namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents features specific to calibration.
    /// </summary>
    public sealed class DmmCalibration : DmmSubObject
    {
        /// <summary>
        /// The device reports the interval in months, and each month is treated as a fixed 30 days.
        /// For example, a value of 12 becomes 360 days, not a calendar year.
        /// </summary>
        const int NumberOfDaysInAMonth = 30;

        internal DmmCalibration(SelbeDor session) : this(session, String.Empty)
        {              
         }
         
        internal DmmCalibration(SelbeDor session, string channelName) : base(session, channelName)
        { 
        }
        
        /// <summary>
        /// Specifies the recommended maximum interval time in days between external calibrations.
        /// </summary>
        public PrecisionTimeSpan ExternalCalibrationRecommendedInterval
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The local is named NumberOfDays, but the value is multiplied by 30 below, so
                    // it is handled as a count of months.
                    NumberOfDays externalCalibrationRecommendedIntervalInDays = Session.Impl.GetExtCalRecommendedInterval();
                    // The multiplication is done in Int32. A negative device value yields a
                    // negative TimeSpan, and a value above about 71.5 million overflows before the
                    // TimeSpan is built.
                    return new PrecisionTimeSpan(new TimeSpan(externalCalibrationRecommendedIntervalInDays * NumberOfDaysInAMonth, 0, 0, 0));
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }
        
        /// <summary>
        /// Indicates whether the device can perform self-calibration.
        /// </summary>
        public Boolean IsSelfCalibrationSupported
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The device reports support as an integer. Any nonzero value counts as true.
                    return (Session.Impl.GetSelfCalSupported() != 0);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }
		
        /// <summary>
        /// Specifies additional information about the last calibration done on the device. 
        /// </summary>
        public String UserDefinedInfo
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The maximum size is queried first so the StringBuilder has enough capacity
                    // for what the device writes. That size is also passed on as the buffer
                    // length.
                    int infoBufferSize = Session.Impl.GetCalUserDefinedInfoMaxSize();
                    
                    // The buffer is created with the same capacity that is passed to the device,
                    // so the two stay equal when either is changed.
                    StringBuilder userDefinedInfo = new StringBuilder(infoBufferSize);
                    Session.Impl.GetCalUserDefinedInfo(infoBufferSize,userDefinedInfo);
                    return userDefinedInfo.ToString();
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Null is rejected before the device call. An empty string is passed through,
                    // because only null is checked here.
                    DmmParameterCheck.ValidateNotNull(value, "CalibrationUserDefinedInfo");   
                    Session.Impl.SetCalUserDefinedInfo(value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the maximum size of the User Defined Info string buffer.
        /// </summary>
        public int UserDefinedInfoMaximumSize
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Impl.GetCalUserDefinedInfoMaxSize();
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Returns the number of times the device has been calibrated.
        /// </summary>
        /// <param name="calibrationType">
        /// Specifies the type of calibration the SELBEDOR performs.
        /// </param>
        /// <returns>
        /// An integer specifying the number of times the device has been calibrated.
        /// </returns>
        public int GetCalibrationCount (DmmCalibrationType calibrationType)
        {        
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                return Session.Impl.GetCalCount(calibrationType);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Returns the time and date of the last calibration of the SELBEDOR device.
        /// </summary>
        /// <param name="calibrationType">
        /// Specifies the type of calibration the SELBEDOR performs.
        /// </param>
        /// <returns>
        /// Returns time and date of the last calibration of the SELBEDOR in a PrecisionDateTime structure.
        /// </returns>
        public PrecisionDateTime GetCalibrationDateAndTime (DmmCalibrationType calibrationType)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Seconds are not reported by the device, so the result is always truncated to the
                // whole minute.
                int month, day, year, hour, minute;
				
				int second = 0;
				
                Session.Impl.GetCalDateAndTime(calibrationType,out month,out day,out year,out hour,out minute);
				// A device value of zero or less, such as a device that was never calibrated, maps
				// to the DateTime minimum of January 1, year 1, so that the DateTime constructor
				// does not throw for that field.
				month = (month <= 0) ? DateTime.MinValue.Month:month;
				day = (day <= 0) ? DateTime.MinValue.Day : day;
				year = (year <= 0) ? DateTime.MinValue.Year : year;
                // Hour and minute are not clamped, so an out-of-range value from the device makes
                // the DateTime constructor throw ArgumentOutOfRangeException.
                return PrecisionDateTime.FromDateTime(new DateTime(year,month,day,hour,minute,second));
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Returns the temperature of the measurement and external calibrations that were last performed on the device.
        /// </summary>
        /// <param name="calibrationType">
        /// Specifies the type of calibration the SELBEDOR performs.
        /// </param>
        /// <returns>
        /// Last calibration temperature in degrees Celsius.
        /// </returns>
        public double GetLastCalibrationTemperature (DmmCalibrationType calibrationType)
        {         
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                return Session.Impl.GetLastCalTemp(calibrationType);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Is an advanced user function. Use this function to recover the previous external calibration constants if your new constants were corrupted by a failed external calibration procedure.
        /// </summary>
        public void RestoreLastExternalCalibrationConstants ()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.RestoreLastExtCalConstants();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Allows you to change the calibration password.
        /// </summary>
        /// <param name="oldPassword">
        /// Specifies the current calibration password.
        /// </param>
        /// <param name="newPassword">
        /// Specifies the new calibration password.
        /// </param>
        public void SetCalibrationPassword (string oldPassword, string newPassword)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Both passwords are checked before anything is sent, so a rejected new password
                // never reaches the device. Only the emptiness check is made here; this code does
                // not compare the old password with the current one.
                DmmParameterCheck.ValidateNotEmpty(oldPassword,"oldPassword");
                DmmParameterCheck.ValidateNotEmpty(newPassword, "newPassword");   
                Session.Impl.SetCalPassword(oldPassword,newPassword);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Specifies the current onboard temperature.
        /// </summary>
        /// <param name="options">
        /// Specifies the options used for getting the device temperature.
        /// </param>
        /// <returns>
        /// Specifies the current on-board temperature in degrees Celsius.
        /// </returns>
        public double GetDeviceTemperature(string options)
        {                  
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Null is rejected, but an empty options string passes through to the device call.
                DmmParameterCheck.ValidateNotNull(options,"Options");
  
                return Session.Impl.GetDevTemp(options);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
                    
        /// <summary>
        /// Self-calibrates the device.
        /// </summary>
        public void SelfCalibrate()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The device call runs while the driver lock is held, so no other property access
                // on this session can run until self-calibration returns.
                Session.Impl.SelfCal();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
    }
}
