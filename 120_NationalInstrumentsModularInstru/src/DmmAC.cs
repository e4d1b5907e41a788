/*
 * Exposes the AC bandwidth settings of a DMM channel: the minimum and maximum expected input
 * frequency. Each property accessor takes the session's driver lock, reads or writes one
 * per-channel value in Session.Properties under DmmPropertyId.AcMinFreq or AcMaxFreq, and releases
 * the lock in a finally block. ConfigureBandwidth instead checks both limits and sends them
 * together through Session.Impl. The explicit Ivi.Dmm.IIviDmmAC members forward to the public
 * ones, so both views share the same locking and storage.
 */
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmSubObject"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmFrequency"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAdvanced"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmTrigger"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmMultiPoint"/>
    public sealed class DmmAC : DmmSubObject, Ivi.Dmm.IIviDmmAC
    {
        internal DmmAC(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmAC(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        public double FrequencyMax
        {
            get
            {
                // The lock variable starts null and is assigned inside try, so if Lock() itself
                // throws, the finally block sees null and does not call Unlock on a lock that was
                // never taken.
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // The value is read while the lock is held; the finally block runs after this
                    // read, so the lock is released only once the value is in hand.
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.AcMaxFreq);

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
                    // The value goes to the driver as given; this setter does not call
                    // DmmParameterCheck, whereas ConfigureBandwidth checks both limits before
                    // sending them.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.AcMaxFreq, value);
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
        /// Interface view: both accessors call the public FrequencyMax, which does its own locking,
        /// so no lock is taken here.
        /// </summary>
        double Ivi.Dmm.IIviDmmAC.FrequencyMax
        {
            get
            {
                return FrequencyMax;
            }
            set
            {
                FrequencyMax = value;
            }
        }
        void Ivi.Dmm.IIviDmmAC.ConfigureBandwidth(double minimumFrequency, double maximumFrequency)
        {
            ConfigureBandwidth(minimumFrequency, maximumFrequency);
        }


        public double FrequencyMin
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.AcMinFreq);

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
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.AcMinFreq, value);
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
        double Ivi.Dmm.IIviDmmAC.FrequencyMin
        {
            get
            {
                return FrequencyMin;
            }
            set
            {
                FrequencyMin = value;
            }
        }
        /// <summary>
        /// <para>Sets the minimum and maximum frequency that may be present in the input signal.</para>
        /// </summary>
        /// <param name="minimumFrequency">
        /// <para>Specifies the minimum frequency in Hertz that may occur in the input signal. This parameter corresponds to setting the FrequencyMin property.</para>
        /// </param>
        /// <param name="maximumFrequency">
        /// <para>Specifies the maximum frequency in Hertz that may occur in the input signal. This parameter corresponds to setting the FrequencyMax property.</para>
        /// </param>       
        public void ConfigureBandwidth(double minimumFrequency, double maximumFrequency)
        {
            DmmDriverLock @lock = null;
            try
            {
                // The lock is taken before the checks, so a rejected argument still leaves through
                // the finally block and releases it.
                @lock = Session.DriverUtility.Lock();
                // Both checks run before the driver call, so if either one throws, nothing is sent
                // to Session.Impl and neither limit is changed.
                DmmParameterCheck.ValidateIsPositive(minimumFrequency, "minimumFrequency");
                DmmParameterCheck.ValidateIsPositive(maximumFrequency, "maximumFrequency");
                Session.Impl.ConfigureACBandwidth(minimumFrequency, maximumFrequency);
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
