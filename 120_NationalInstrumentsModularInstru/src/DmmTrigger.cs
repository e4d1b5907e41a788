/*
 * Exposes the trigger settings of a DMM channel: trigger delay, slope, source,
 * measurement-complete destination and its slope, plus a multi-point sub-object. Most accessors
 * take the session's driver lock and read or write one per-channel value in Session.Properties,
 * converting between driver ints or doubles and the public enum, PrecisionTimeSpan and source
 * types. DelayAuto is the exception: it is cached in a field that the delay setters and the
 * Configure methods keep in step with what they last wrote to TriggerDelay. The explicit
 * Ivi.Dmm.IIviDmmTrigger members either forward to the public ones or convert IVI strings and time
 * spans themselves.
 */
using System;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAC"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmFrequency"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAdvanced"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmMultiPoint"/>
    public sealed class DmmTrigger : DmmSubObject, Ivi.Dmm.IIviDmmTrigger
    {
        /// <summary>
        /// Cached auto-delay flag, never read back from the driver. It starts false, is set only
        /// through the DelayAuto setter, and is cleared by each Delay setter and by Configure with
        /// an explicit delay.
        /// </summary>
        bool _delayAuto;
        /// <summary>
        /// Created once per trigger object and returned by both MultiPoint getters, so every call
        /// yields the same instance.
        /// </summary>
        DmmMultiPoint _multiPoint;

        internal DmmTrigger(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmTrigger(SelbeDor session, string channelName)
            : base(session, channelName)
        {
            // Built from the base class's Session only; no channel name is passed to
            // DmmMultiPoint.
            _multiPoint = new DmmMultiPoint(Session);
        }

        public bool DelayAuto
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // This getter touches no driver property, so the explicit
                    // ThrowExceptionIfDisposed call is the only session check before the cached
                    // field is returned.
                    Session.ThrowExceptionIfDisposed();

                    return _delayAuto;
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
                    // The flag is turned into a driver value by DmmEnumConverter and written into
                    // the same TriggerDelay property that Delay uses, so it overwrites any
                    // explicit delay.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.TriggerDelay, DmmEnumConverter.ConvertToDriverValue(value));
                    // The cache is updated only after the driver write returns, so if Set throws
                    // the field keeps its previous value.
                    _delayAuto = value;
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
        bool Ivi.Dmm.IIviDmmTrigger.DelayAuto
        {
            get
            {
                return DelayAuto;
            }
            set
            {
                DelayAuto = value;
            }
        }

        public PrecisionTimeSpan Delay
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Reads TriggerDelay as seconds; while auto-delay is on, this returns whatever
                    // driver value ConvertToDriverValue produced for true, read as a number of
                    // seconds.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.Get<double>(ChannelName, DmmPropertyId.TriggerDelay));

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
                    // A delay of 0.5 s is written as 0.5 via TotalSeconds, and the cached flag is
                    // cleared because an explicit delay now occupies TriggerDelay.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.TriggerDelay, value.TotalSeconds);
                    _delayAuto = false;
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
        /// The IVI interface uses Ivi.Driver.PrecisionTimeSpan rather than the NationalInstruments
        /// type, so this member repeats the lock, read and write logic with that type instead of
        /// forwarding to Delay.
        /// </summary>
        Ivi.Driver.PrecisionTimeSpan Ivi.Dmm.IIviDmmTrigger.Delay
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();

                    return Ivi.Driver.PrecisionTimeSpan.FromSeconds(Session.Properties.Get<double>(ChannelName, DmmPropertyId.TriggerDelay));

                }
                finally
                {
                    if (@lock != null)
                    {
                        @lock.Unlock();
                    }
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();

                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.TriggerDelay, value.TotalSeconds);
                    // Kept in step with the public Delay setter: an explicit delay always clears
                    // the cached flag.
                    _delayAuto = false;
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

        public DmmSlope Slope
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The stored int is cast to DmmSlope without checking that it names a defined
                    // member.
                    return (DmmSlope)Session.Properties.Get<int>(ChannelName, DmmPropertyId.TriggerSlope);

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
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.TriggerSlope, (int)value);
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
        Ivi.Dmm.Slope Ivi.Dmm.IIviDmmTrigger.Slope
        {
            get
            {
                return Internal.DmmEnumConverter.Convert<Ivi.Dmm.Slope>(Slope);
            }
            set
            {
                Slope = Internal.DmmEnumConverter.Convert<DmmSlope>(value);
            }
        }

        public DmmTriggerSource Source
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Two steps: the stored int becomes a DmmTriggerSourceIdentifier, and
                    // FromTriggerSourceIdentifier turns that identifier into the public source
                    // object; the setter reverses this by writing value.Id.
                    return DmmTriggerSource.FromTriggerSourceIdentifier((DmmTriggerSourceIdentifier)Session.Properties.Get<int>(ChannelName, DmmPropertyId.TriggerSource));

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
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.TriggerSource, (int)value.Id);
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
        /// The interface exposes the source as a string: the getter uses the source object's
        /// ToString, and the setter relies on an explicit conversion from string to
        /// DmmTriggerSource.
        /// </summary>
        string Ivi.Dmm.IIviDmmTrigger.Source
        {
            get
            {
                return Source.ToString();
            }
            set
            {
                Source = (DmmTriggerSource)(value);
            }
        }

        public DmmMeasurementCompleteDestination MeasurementCompleteDestination
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Unlike the setter, which writes an int, the getter asks Session.Properties
                    // for the identifier type directly and then maps it with
                    // FromMeasurementCompleteDestinationIdentifier.
                    return DmmMeasurementCompleteDestination.FromMeasurementCompleteDestinationIdentifier(Session.Properties.Get<DmmMeasurementCompleteDestinationIdentifier>(ChannelName, DmmPropertyId.MeasCompleteDest));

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
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.MeasCompleteDest, (int)value.Id);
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
        string Ivi.Dmm.IIviDmmTrigger.MeasurementCompleteDestination
        {
            get
            {
                return MeasurementCompleteDestination.ToString();
            }
            set
            {
                MeasurementCompleteDestination = (DmmMeasurementCompleteDestination)(value);
            }
        }

        public DmmSlope MeasurementCompleteDestinationSlope
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Separate driver value from Slope, stored under MeasDestSlope with the same
                    // int-to-DmmSlope cast.
                    return (DmmSlope)Session.Properties.Get<int>(ChannelName, DmmPropertyId.MeasDestSlope);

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
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.MeasDestSlope, (int)value);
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

        public DmmMultiPoint MultiPoint
        {
            get
            {
                return _multiPoint;
            }
        }
        Ivi.Dmm.IIviDmmMultiPoint Ivi.Dmm.IIviDmmTrigger.MultiPoint
        {
            get
            {
                return MultiPoint;
            }
        }

        [System.Security.SecuritySafeCritical]
        void Ivi.Dmm.IIviDmmTrigger.Configure(string triggerSource, Ivi.Driver.PrecisionTimeSpan triggerDelay)
        {
            // The null check runs before the lock is taken, so a null source throws without
            // touching the session.
            if (triggerSource == null)
                throw ExceptionBuilderBase.ArgumentNull("triggerSource", Resources.ArgumentNull);

            DmmDriverLock @lock = null;
            try
            {
                @lock = Session.DriverUtility.Lock();


                // The string is converted to DmmTriggerSource inside the lock, and its Id goes to
                // the driver with the delay in seconds; for example, a 2 ms delay is sent as
                // 0.002.
                Session.Impl.ConfigureTrigger(((DmmTriggerSource)(triggerSource)).Id, triggerDelay.TotalSeconds);
                _delayAuto = false;
            }
            finally
            {
                if (@lock != null)
                {
                    @lock.Unlock();
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        void Ivi.Dmm.IIviDmmTrigger.Configure(string triggerSource, bool autoTriggerDelay)
        {
            // Converts the string and forwards to the public Configure, whose null check then
            // applies to the converted source.
            Configure((DmmTriggerSource)(triggerSource), autoTriggerDelay);
        }

        public void Configure(DmmTriggerSource triggerSource, PrecisionTimeSpan triggerDelay)
        {
            if (triggerSource == null)
                throw ExceptionBuilderBase.ArgumentNull("triggerSource", Resources.ArgumentNull);
            DmmDriverLock @lock = null;
            try
            {
                @lock = Session.DriverUtility.Lock();
                // Source and delay go to the driver in one ConfigureTrigger call; the cached flag
                // is cleared only after that call returns.
                Session.Impl.ConfigureTrigger(triggerSource.Id, triggerDelay.TotalSeconds);
                _delayAuto = false;
            }
            finally
            {
                if (@lock != null)
                {
                    @lock.Unlock();
                }
            }
        }

        public void Configure(DmmTriggerSource triggerSource, bool autoTriggerDelay)
        {
            if (triggerSource == null)
                throw ExceptionBuilderBase.ArgumentNull("triggerSource", Resources.ArgumentNull);
            DmmDriverLock @lock = null;
            try
            {
                @lock = Session.DriverUtility.Lock();
                // The auto flag is sent as the same driver value the DelayAuto setter uses, in
                // place of a delay in seconds.
                Session.Impl.ConfigureTrigger(triggerSource.Id, DmmEnumConverter.ConvertToDriverValue(autoTriggerDelay));
                // This calls the DelayAuto setter while the lock taken above is still held; that
                // setter calls Lock() again, writes TriggerDelay a second time and then updates
                // the cached flag.
                DelayAuto = autoTriggerDelay;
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
