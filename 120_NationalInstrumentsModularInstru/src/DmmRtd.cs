/*
 * Exposes the RTD temperature settings for the session and channel name given at construction, as
 * properties and configure methods. Each member takes the session's driver lock, then reads or
 * writes one TempRtd property id through Session.Properties or calls Session.Impl, and releases
 * the lock in a finally block. The IIviDmmRtd members are implemented explicitly. Resistance
 * forwards to the public property, while Alpha and Configure throw an operation-not-supported
 * exception, so code holding the object as IIviDmmRtd cannot use them.
 */
using System;
using System.Security;
using Ivi.Dmm;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    public sealed class DmmRtd : DmmSubObject, IIviDmmRtd
    {
        /// <summary>
        /// Chains to the two-argument constructor with string.Empty, so every property call below
        /// passes an empty string as the channel to Session.Properties.
        /// </summary>
        internal DmmRtd(SelbeDor session)
            : this(session, string.Empty)
        { }

        /// <summary>
        /// Hands both values to DmmSubObject; the members below reach them as Session and
        /// ChannelName.
        /// </summary>
        internal DmmRtd(SelbeDor session, string channelName)
            : base(session, channelName)
        { }

        public double A
        {
            get
            {
                // Starts as null so that, if Lock throws, the finally block skips Unlock instead
                // of calling it on a lock that was never taken.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The value is read while the lock is held. The finally block then releases
                    // the lock before the caller gets the value, and it also releases it when Get
                    // throws.
                    return Session.Properties.Get<double>(ChannelName, Internal.DmmPropertyId.TempRtdA);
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
                    // This setter checks nothing itself; the value goes to Set unchanged while the
                    // lock is held.
                    Session.Properties.Set<double>(ChannelName, Internal.DmmPropertyId.TempRtdA, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Same lock, access and release sequence as A, keyed by TempRtdB.
        /// </summary>
        public double B
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, Internal.DmmPropertyId.TempRtdB);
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
                    Session.Properties.Set<double>(ChannelName, Internal.DmmPropertyId.TempRtdB, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Same lock, access and release sequence as A, keyed by TempRtdC.
        /// </summary>
        public double C
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, Internal.DmmPropertyId.TempRtdC);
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
                    Session.Properties.Set<double>(ChannelName, Internal.DmmPropertyId.TempRtdC, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Also reached through the explicit IIviDmmRtd.Resistance, so both paths use TempRtdRes
        /// under the same lock.
        /// </summary>
        public double Resistance
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, Internal.DmmPropertyId.TempRtdRes);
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
                    Session.Properties.Set<double>(ChannelName, Internal.DmmPropertyId.TempRtdRes, value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }

        public DmmRtdType Type
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The property is stored as an int and cast to DmmRtdType. The cast does not
                    // reject an int that matches no defined member, so such a value comes back as
                    // an unnamed enum value.
                    return (DmmRtdType)Session.Properties.Get<int>(ChannelName, Internal.DmmPropertyId.TempRtdType);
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
                    // The reverse cast writes the member's underlying integer, which is the form
                    // the getter reads back.
                    Session.Properties.Set<int>(ChannelName, Internal.DmmPropertyId.TempRtdType, (int)value);
                }
                finally
                {
                    if (driverLock != null)
                        driverLock.Unlock();
                }
            }
        }


        #region IIviDmmRtd Members

        /// <summary>
        /// Both accessors throw before touching the session, so no lock is taken; the public class
        /// has no Alpha member at all.
        /// </summary>
        double IIviDmmRtd.Alpha
        {
            [SecuritySafeCritical]
            set
            {
                throw Internal.DmmExceptionBuilder.IviDriverOperationNotSupportedException();
            }
            [SecuritySafeCritical]
            get
            {
                throw Internal.DmmExceptionBuilder.IviDriverOperationNotSupportedException();
            }
        }

        /// <summary>
        /// Forwards to the public Resistance, which takes and releases the lock itself, so no lock
        /// is taken at this level.
        /// </summary>
        double IIviDmmRtd.Resistance
        {
            get
            {
                return Resistance;
            }
            set
            {
                Resistance = value;
            }
        }

        /// <summary>
        /// Throws every time and ignores both arguments; ConfigureType and ConfigureCustom are the
        /// configure paths this class offers instead.
        /// </summary>
        [SecuritySafeCritical]
        void IIviDmmRtd.Configure(double alpha, double resistance)
        {
            throw Internal.DmmExceptionBuilder.IviDriverOperationNotSupportedException();
        }

        #endregion

        /// <summary>
        /// Holds the lock around a single Session.Impl call that receives the RTD type and
        /// resistance together.
        /// </summary>
        public void ConfigureType(DmmRtdType rtdType, double rtdResistance)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.ConfigureRtdType(rtdType, rtdResistance);
            }
            finally
            {
                if (driverLock != null)
                    driverLock.Unlock();
            }
        }

        /// <summary>
        /// Passes the three coefficients to Session.Impl in one call under one lock. Setting A, B
        /// and C one by one would take and release the lock three times.
        /// </summary>
        public void ConfigureCustom(double rtdA, double rtdB, double rtdC)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.ConfigureRtdCustom(rtdA, rtdB, rtdC);
            }
            finally
            {
                if (driverLock != null)
                    driverLock.Unlock();
            }
        }
    }
}
