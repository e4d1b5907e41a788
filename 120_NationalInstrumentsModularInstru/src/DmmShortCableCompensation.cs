/*
 * Reads and writes the short cable compensation resistance and reactance, both in ohms, as Double
 * session properties for one channel name. Every getter and setter takes the session's driver
 * lock, makes one Properties call and unlocks in finally, even when that call throws.
 * DmmCapacitanceAndInductance builds its instance with only the session, so its channel name is
 * String.Empty.
 */
using System;
using Properties = NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents the resistance and reactance values for short cable compensation.
    /// </summary>
    public  sealed class DmmShortCableCompensation : DmmSubObject
    {
        /// <summary>
        /// Delegates with String.Empty as the channel name.
        /// </summary>
        internal DmmShortCableCompensation(SelbeDor session) : this(session, String.Empty)
        {
        }   
        internal DmmShortCableCompensation(SelbeDor session, string channelName) : base(session, channelName)
        {
            // Assigns the inherited Session and ChannelName members read by the accessors below.
            Session = session;
            ChannelName = channelName;
        }
        
        /// <summary>
        /// Specifies the resistance value, in ohms, to use for short cable compensation.
        /// </summary>
        public double Resistance
        {
            get
            {
                // Remains null if Lock throws, so the finally block calls Unlock only for a lock
                // actually obtained.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<System.Double>(ChannelName,Properties.ShortCableCompResistance);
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
                    // Stores value unchecked, while ConfigureShortCableCompensation in
                    // DmmCapacitanceAndInductance calls ValidateIsPositive on resistance and
                    // reactance first.
                    Session.Properties.Set<Double>(ChannelName, Properties.ShortCableCompResistance, value);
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
        /// Specifies the reactance value, in ohms, to use for short cable compensation.
        /// </summary>
        public double Reactance
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Reads under a lock separate from Resistance, so a resistance and reactance
                    // pair comes from two lock cycles.
                    return Session.Properties.Get<Double>(ChannelName,Properties.ShortCableCompReactance);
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
                    Session.Properties.Set<Double>(ChannelName, Properties.ShortCableCompReactance, value);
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
}
