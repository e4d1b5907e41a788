/*
 * Exposes thermocouple settings for the session and channel name given at construction: reference
 * junction type, fixed reference junction value and thermocouple type. Each is read or written as
 * one TempTc property id through Session.Properties while the session's driver lock is held.
 * Configure sets the type and reference junction type in one Session.Impl call under the lock. The
 * explicit IIviDmmThermocouple members use DmmEnumConverter to translate between Ivi.Dmm enums and
 * this driver's enums, then go through the public members, so locking happens there.
 */
using System;
using Ivi.Dmm;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    public sealed class DmmThermocouple : DmmSubObject, IIviDmmThermocouple
    {
        /// <summary>
        /// Chains to the two-argument constructor with string.Empty as the channel name.
        /// </summary>
        internal DmmThermocouple(SelbeDor session)
            : this(session, string.Empty)
        { }

        internal DmmThermocouple(SelbeDor session, string channelName)
            : base(session, channelName)
        { }

        public DmmReferenceJunctionType ReferenceJunctionType
        {
            get
            {
                // Stays null until Lock succeeds, so a throwing Lock leaves nothing for the
                // finally block to release.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Unlike DmmRtd.Type, this enum is passed to Get as the generic type argument
                    // rather than read as an int and cast.
                    return Session.Properties.Get<DmmReferenceJunctionType>(ChannelName, Internal.DmmPropertyId.TempTcRefJuncType);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The lock is released in the finally block whether or not Set throws.
                    Session.Properties.Set<DmmReferenceJunctionType>(ChannelName, Internal.DmmPropertyId.TempTcRefJuncType, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        public double FixedReferenceJunction
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, Internal.DmmPropertyId.TempTcFixedRefJunc);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set<double>(ChannelName, Internal.DmmPropertyId.TempTcFixedRefJunc, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// The explicit IIviDmmThermocouple.Type below converts its enum values around this
        /// property's getter and setter.
        /// </summary>
        public DmmThermocoupleType Type
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<DmmThermocoupleType>(ChannelName, Internal.DmmPropertyId.TempTcType);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set<DmmThermocoupleType>(ChannelName, Internal.DmmPropertyId.TempTcType, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }


        #region IIviDmmThermocouple Members

        /// <summary>
        /// Pure forwarding: both sides use double, so no conversion is needed, and the public
        /// property does the locking.
        /// </summary>
        double IIviDmmThermocouple.FixedReferenceJunction
        {
            get
            {
                return FixedReferenceJunction;
            }
            set
            {
                FixedReferenceJunction = value;
            }
        }


        Ivi.Dmm.ReferenceJunctionType IIviDmmThermocouple.ReferenceJunctionType
        {
            get
            {
                // The public getter takes and releases the lock first; conversion to the Ivi.Dmm
                // enum happens after the lock is released.
                return Internal.DmmEnumConverter.Convert<Ivi.Dmm.ReferenceJunctionType>(ReferenceJunctionType);
            }
            set
            {
                // The conversion runs before the public setter is called, so a failing conversion
                // throws before any lock is taken.
                ReferenceJunctionType = Internal.DmmEnumConverter.Convert<DmmReferenceJunctionType>(value);
            }
        }

        Ivi.Dmm.ThermocoupleType IIviDmmThermocouple.Type
        {
            get
            {
                return Internal.DmmEnumConverter.Convert<Ivi.Dmm.ThermocoupleType>(Type);
            }
            set
            {
                Type = Internal.DmmEnumConverter.Convert<DmmThermocoupleType>(value);
            }
        }

        /// <summary>
        /// Both arguments are converted before Configure runs. The lock is therefore taken once,
        /// inside Configure, and only after both conversions succeed.
        /// </summary>
        void IIviDmmThermocouple.Configure(Ivi.Dmm.ThermocoupleType type, Ivi.Dmm.ReferenceJunctionType referenceJunctionType)
        {
            Configure(Internal.DmmEnumConverter.Convert<DmmThermocoupleType>(type),
                      Internal.DmmEnumConverter.Convert<DmmReferenceJunctionType>(referenceJunctionType));
        }

        #endregion

        public void Configure(DmmThermocoupleType thermocoupleType, DmmReferenceJunctionType referenceJunctionType)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The type and reference junction type go to Session.Impl together in one call
                // rather than through the two property setters.
                Session.Impl.ConfigureThermocouple(thermocoupleType, referenceJunctionType);
            }
            finally
            {
                if (driverLock != null)
                    driverLock.Unlock();
            }
        }
    }
}
