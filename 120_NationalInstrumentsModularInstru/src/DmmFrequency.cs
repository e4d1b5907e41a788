/*
 * Exposes the voltage range used for frequency measurements on a DMM channel. VoltageAutoRange and
 * VoltageRange both read and write the single driver value DmmPropertyId.FreqVoltageRange, with
 * -1.0 in that value standing for auto-ranging, so setting one changes what the other reports.
 * VoltageAutoRangeValue reads a separate driver value and has no setter. Each accessor holds the
 * session's driver lock for one read or write, and the explicit Ivi.Dmm.IIviDmmFrequency members
 * forward to the public properties.
 */
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAC"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmAdvanced"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmTrigger"/>
    /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmMultiPoint"/>
    public sealed class DmmFrequency : DmmSubObject, Ivi.Dmm.IIviDmmFrequency
    {
        internal DmmFrequency(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmFrequency(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        public bool VoltageAutoRange
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Auto-range is derived, not stored: it is true only when the stored range is
                    // exactly -1.0. For example, after VoltageRange is set to 10.0 this returns
                    // false, and after VoltageAutoRange = true it returns true.
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.FreqVoltageRange) == -1.0;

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
                    // true writes -1.0 and false writes -2.0 into the shared range value,
                    // replacing any explicit range set earlier; reading VoltageRange right after
                    // setting false returns -2.0.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.FreqVoltageRange, value ? -1.0 : -2.0);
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
        bool Ivi.Dmm.IIviDmmFrequency.VoltageAutoRange
        {
            get
            {
                return VoltageAutoRange;
            }
            set
            {
                VoltageAutoRange = value;
            }
        }

        public double VoltageRange
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    // Returns the raw shared value, so while auto-ranging is on this reads -1.0
                    // rather than a voltage.
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.FreqVoltageRange);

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
                    // Any value other than -1.0 written here makes VoltageAutoRange report false;
                    // writing -1.0 makes it report true.
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.FreqVoltageRange, value);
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
        double Ivi.Dmm.IIviDmmFrequency.VoltageRange
        {
            get
            {
                return VoltageRange;
            }
            set
            {
                VoltageRange = value;
            }
        }

        /// <summary>
        /// Read-only: no setter is written, and it reads its own property id,
        /// FreqVoltageAutoRangeValue, separate from the FreqVoltageRange value shared by the two
        /// properties above.
        /// </summary>
        public double VoltageAutoRangeValue
        {
            get
            {
                DmmDriverLock @lock = null;
                try
                {
                    @lock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.FreqVoltageAutoRangeValue);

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
