/*
 * Exposes the advanced measurement settings of a DMM channel, such as aperture time and its units,
 * averaging, settle time, auto-zero, powerline frequency, ADC calibration, DC noise rejection,
 * offset-compensated ohms and shunt value. Every public property wraps one per-channel value in
 * Session.Properties, keyed by a DmmPropertyId, and holds the session's driver lock for that
 * single read or write. Enum-typed settings are stored in the driver as int and cast to and from
 * the driver-specific enums. The explicit Ivi.Dmm.IIviDmmAdvanced members forward to these
 * properties, converting enums with DmmEnumConverter where the IVI types differ.
 */
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAC"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmFrequency"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmTrigger"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmMultiPoint"/>
    public sealed class DmmAdvanced : DmmSubObject, Ivi.Dmm.IIviDmmAdvanced
    {
        internal DmmAdvanced(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        /// <summary>
        /// Both constructors end in the DmmSubObject base, which provides the Session and
        /// ChannelName that every accessor below passes to Session.Properties.
        /// </summary>
        internal DmmAdvanced(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        public double ApertureTime
        {
            get
            {
                // Lock() is called inside try with the variable pre-set to null, so a failing
                // Lock() leaves nothing to release and the finally block skips Unlock; the same
                // pattern repeats in every accessor of this class.
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The value is read under the lock and returned; the finally block still runs
                    // after the read and releases the lock.
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.ApertureTime);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // This setter does not touch ApertureTimeUnits; the two are separate driver
                    // properties written independently.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.ApertureTime, value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }
        /// <summary>
        /// The interface view is read-only: only a getter is written, so callers holding an
        /// Ivi.Dmm.IIviDmmAdvanced reference cannot set the aperture time through it.
        /// </summary>
        double Ivi.Dmm.IIviDmmAdvanced.ApertureTime
        {
            get
            {
                return ApertureTime;
            }
        }

        public DmmApertureTimeUnits ApertureTimeUnits
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The driver keeps the units as an int; the C# cast does not check that the
                    // number is a defined DmmApertureTimeUnits member, so an unlisted value comes
                    // back as an unnamed enum value.
                    return (DmmApertureTimeUnits)Session.Properties.Get<int>(ChannelName, DmmPropertyId.ApertureTimeUnits);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The enum is written as its underlying int, mirroring the cast in the getter.
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.ApertureTimeUnits, (int)value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }
        /// <summary>
        /// DmmEnumConverter translates the driver enum into the IVI enum; no setter is written, so
        /// the units are read-only through the interface.
        /// </summary>
        Ivi.Dmm.ApertureTimeUnits Ivi.Dmm.IIviDmmAdvanced.ApertureTimeUnits
        {
            get
            {
                return Internal.DmmEnumConverter.Convert<Ivi.Dmm.ApertureTimeUnits>(ApertureTimeUnits);
            }
        }

        /// <summary>
        /// Passed to and from the driver as an int with no conversion or check in this class.
        /// </summary>
        public int NumberOfAverages
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.NumberOfAverages);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The new count is written under the lock; if Set throws, the finally block
                    // still releases it.
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.NumberOfAverages, value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Settle time is read and written as a bare double with no unit conversion in this class,
        /// unlike DmmTrigger.Delay, which wraps its double in a PrecisionTimeSpan.
        /// </summary>
        public double SettleTime
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.SettleTime);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.SettleTime, value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

        public DmmAuto AutoZero
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Cast from the stored int to DmmAuto; as with the other enum properties, an
                    // undefined number is returned as is rather than rejected.
                    return (DmmAuto)Session.Properties.Get<int>(ChannelName, DmmPropertyId.AutoZero);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // DmmEnumConverter is used only in the interface members; here the enum's
                    // underlying int is stored directly.
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.AutoZero, (int)value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }
        /// <summary>
        /// Converts in both directions: the getter maps DmmAuto to Ivi.Dmm.Auto, and the setter
        /// maps the IVI value back to DmmAuto before calling the public setter, which takes the
        /// lock.
        /// </summary>
        Ivi.Dmm.Auto Ivi.Dmm.IIviDmmAdvanced.AutoZero
        {
            get
            {
                return Internal.DmmEnumConverter.Convert<Ivi.Dmm.Auto>(AutoZero);
            }
            set
            {
                AutoZero = Internal.DmmEnumConverter.Convert<DmmAuto>(value);
            }
        }

        /// <summary>
        /// Powerline frequency is stored as a double per channel and passed through unchanged in
        /// both directions.
        /// </summary>
        public double PowerlineFrequency
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.PowerlineFreq);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.PowerlineFreq, value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }
        /// <summary>
        /// Same type on both sides, so the interface members forward to PowerlineFrequency with no
        /// conversion.
        /// </summary>
        double Ivi.Dmm.IIviDmmAdvanced.PowerlineFrequency
        {
            get
            {
                return PowerlineFrequency;
            }
            set
            {
                PowerlineFrequency = value;
            }
        }

        /// <summary>
        /// Enum stored as int; no explicit interface counterpart is written here, so it is reached
        /// through DmmAdvanced itself.
        /// </summary>
        public DmmAdcCalibration AdcCalibration
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return (DmmAdcCalibration)Session.Properties.Get<int>(ChannelName, DmmPropertyId.AdcCalibration);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.AdcCalibration, (int)value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Same int-backed enum pattern as AdcCalibration, under DmmPropertyId.DcNoiseRejection.
        /// </summary>
        public DmmDCNoiseRejection DCNoiseRejection
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return (DmmDCNoiseRejection)Session.Properties.Get<int>(ChannelName, DmmPropertyId.DcNoiseRejection);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.DcNoiseRejection, (int)value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Int-backed enum stored under DmmPropertyId.OffsetCompOhms; the getter's cast accepts
        /// whatever int the driver holds.
        /// </summary>
        public DmmOffsetCompensatedOhm OffsetCompensatedOhm
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return (DmmOffsetCompensatedOhm)Session.Properties.Get<int>(ChannelName, DmmPropertyId.OffsetCompOhms);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.OffsetCompOhms, (int)value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Shunt value is a per-channel double passed through unchanged; like the other settings,
        /// each get or set takes and releases the lock once.
        /// </summary>
        public double ShuntValue
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.ShuntValue);

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.ShuntValue, value);
                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
        }

    }
}
