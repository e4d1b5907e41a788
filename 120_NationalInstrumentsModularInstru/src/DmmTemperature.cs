/*
 * Groups the temperature measurement settings of a SelbeDor session: the transducer type, the
 * Steinhart-Hart thermistor coefficients A, B and C, the thermistor type, and the RTD and
 * thermocouple sub-objects. Property accessors each take the session's driver lock, make one
 * Properties.Get or Properties.Set call for the channel name and release the lock in finally. The
 * class also implements IIviDmmTemperature by routing the interface members to its own properties,
 * converting the transducer enum between the driver's and the IVI type, and throwing for the
 * thermistor member. ConfigureThermistorCustom sets all three coefficients in one Session.Impl
 * call under a single lock.
 */
using System;
using System.Text;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents features specific to temperature measurement.
    /// </summary>
    public  sealed class DmmTemperature : DmmSubObject, IIviDmmTemperature
    {
        /// <summary>
        /// Created once in the constructor and returned by both the Thermocouple property and the
        /// IIviDmmTemperature.Thermocouple member, so every caller shares one instance.
        /// </summary>
        DmmThermocouple _dmmThermocouple;
        DmmRtd _dmmRtd;
                        
        /// <summary>
        /// Delegates with String.Empty as the channel name.
        /// </summary>
        internal DmmTemperature(SelbeDor session) : this(session, String.Empty)
        {
        }
        
        internal DmmTemperature(SelbeDor session, string channelName) : base(session, channelName)
        {    
            // Both sub-objects receive only the session, so they go through their one-argument
            // constructors and do not get this object's channelName.
            _dmmThermocouple = new DmmThermocouple(session);
            _dmmRtd = new DmmRtd(session);                       
        }
        
        /// <summary>
        /// Specifies the temperature-transducer type that the device uses to take measurements.
        /// </summary>
        public DmmTransducerType TransducerType
        {
            get
            {
                // Stays null if Lock throws, so the finally block skips Unlock.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Unlike ThermistorType, which goes through Int32 and a cast, this accessor
                    // reads and writes with the enum type itself as the generic argument.
                    return Session.Properties.Get<DmmTransducerType>(ChannelName,DmmPropertyId.TempTransducerType);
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
                    Session.Properties.Set<DmmTransducerType>(ChannelName, DmmPropertyId.TempTransducerType,value);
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
        /// Provides access to RTD measurement features.
        /// </summary>
        public DmmRtd Rtd
        {
            get 
            { 
                return _dmmRtd;
            }
        }
               
        /// <summary>
        /// Provides access to thermocouple measurement features.
        /// </summary>
        public DmmThermocouple Thermocouple
        {
            get 
            { 
                return _dmmThermocouple;
            }
        }
        
       
        /// <summary>
        /// Specifies the Steinhart-Hart-equation coefficient a, in Kelvin, for temperature measurement.
        /// </summary>
        public double ThermistorA
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Coefficient A is its own property; setting A, B and C one by one takes three
                    // lock cycles, whereas ConfigureThermistorCustom passes all three in one call.
                    return Session.Properties.Get<Double>(ChannelName,DmmPropertyId.TempThermistorA);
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
                    // No check on the coefficient is made here before it is stored.
                    Session.Properties.Set<Double>(ChannelName, DmmPropertyId.TempThermistorA,value);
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
        /// Specifies the Steinhart-Hart-equation coefficient b, in Kelvin, for temperature measurement.
        /// </summary>
        public double ThermistorB
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<Double>(ChannelName,DmmPropertyId.TempThermistorB);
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
                    Session.Properties.Set<Double>(ChannelName, DmmPropertyId.TempThermistorB,value);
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
        /// Specifies the Steinhart-Hart-equation coefficient c, in Kelvin, for temperature measurement.
        /// </summary>
        public double ThermistorC
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<Double>(ChannelName,DmmPropertyId.TempThermistorC);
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
                    Session.Properties.Set<Double>(ChannelName, DmmPropertyId.TempThermistorC,value);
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
        /// Specifies the thermistor being used for temperature measurement.
        /// </summary>
        public DmmThermistorType ThermistorType
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Stored as Int32, and the cast back to DmmThermistorType does not reject
                    // numbers that name no member.
                    return (DmmThermistorType)Session.Properties.Get<Int32>(ChannelName,DmmPropertyId.TempThermistorType);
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
                    // The enum is widened to Int32 before storing, without checking that it is a
                    // defined member.
                    Session.Properties.Set<Int32>(ChannelName, DmmPropertyId.TempThermistorType,(Int32)value);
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

        #region IIviDmmTemperature
        /// <summary>
        /// Returns the public Rtd property, so the IVI view and the driver view hand out the same
        /// DmmRtd object.
        /// </summary>
        IIviDmmRtd IIviDmmTemperature.Rtd
        {
            get { return Rtd; }
        }

        /// <summary>
        /// The getter only throws the exception built by DmmExceptionBuilder. Thermistor settings
        /// stay reachable through ThermistorA, ThermistorB, ThermistorC, ThermistorType and
        /// ConfigureThermistorCustom on this class.
        /// </summary>
        IIviDmmThermistor IIviDmmTemperature.Thermistor
        {
            [SecuritySafeCritical]
            get
            {
                throw DmmExceptionBuilder.IviDriverOperationNotSupportedException();
            }

        }

        IIviDmmThermocouple IIviDmmTemperature.Thermocouple
        {
            get { return Thermocouple; }
        }

        /// <summary>
        /// Converts with DmmEnumConverter in both directions, so IVI reads and writes still pass
        /// through the locked TransducerType property above.
        /// </summary>
        Ivi.Dmm.TransducerType IIviDmmTemperature.TransducerType
        {
            get
            {
                return DmmEnumConverter.Convert<Ivi.Dmm.TransducerType>(TransducerType);
            }
            set
            {
                // The conversion runs before any lock is taken; the lock is acquired only inside
                // the TransducerType setter.
                TransducerType = DmmEnumConverter.Convert<DmmTransducerType>(value);
            }
        }

        #endregion IIviDmmTemperature
        /// <summary>
        /// Directly sets the Steinhart-Hart equation coefficients a, b, and c for temperature measurements.
        /// </summary>
        /// <param name="thermistorA">
        /// Specifies the Steinhart-Hart-equation coefficient a, in Kelvin, for temperature measurements.
        /// </param>
        /// <param name="thermistorB">
        /// Specifies the Steinhart-Hart-equation coefficient b, in Kelvin, for temperature measurements.
        /// </param>
        /// <param name="thermistorC">
        /// Specifies the Steinhart-Hart-equation coefficient c, in Kelvin, for temperature measurements.
        /// </param>
        public void ConfigureThermistorCustom(double thermistorA, double thermistorB, double thermistorC)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // All three coefficients reach the driver in one Session.Impl call under one lock,
                // bypassing the Properties store used by the ThermistorA, ThermistorB and
                // ThermistorC accessors, and no value is checked first.
                Session.Impl.ConfigureThermistorCustom(thermistorA,thermistorB,thermistorC);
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
