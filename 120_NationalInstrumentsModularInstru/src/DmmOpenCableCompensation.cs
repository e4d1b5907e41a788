/*
 * Reads and writes the open cable compensation conductance and susceptance, both in siemens, as
 * Double session properties for one channel name. Each accessor holds the session's driver lock
 * only around its single Properties call and releases it in finally. DmmCapacitanceAndInductance
 * creates its instance with the session alone, so the channel name used there is String.Empty.
 */
using System;
using Properties = NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents the conductance and susceptance values for open cable compensation.
    /// </summary>
    public  sealed class DmmOpenCableCompensation : DmmSubObject
    {
        /// <summary>
        /// Delegates with String.Empty as the channel name.
        /// </summary>
        internal DmmOpenCableCompensation(SelbeDor session) : this(session, String.Empty)
        {
        }   
        internal DmmOpenCableCompensation(SelbeDor session, string channelName) : base(session, channelName)
        {
            // Assigns the inherited Session and ChannelName members that every accessor below
            // reads.
            Session = session;
            ChannelName = channelName;
        }
        
        /// <summary>
        /// Specifies the conductance value, in siemens, to use for open cable compensation.
        /// </summary>
        public double Conductance
        {
            get
            {
                // Stays null until Lock returns, so a failed Lock leaves nothing for the finally
                // block to unlock.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<Double>(ChannelName, Properties.OpenCableCompConductance);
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
                    // Writes value without any check, whereas ConfigureOpenCableCompensation in
                    // DmmCapacitanceAndInductance calls ValidateIsPositive on both numbers before
                    // handing them to Session.Impl.
                    Session.Properties.Set<Double>(ChannelName, Properties.OpenCableCompConductance, value);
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
        /// Specifies the susceptance value, in siemens, to use for open cable compensation.
        /// </summary>
        public double Susceptance
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // Each property takes and releases its own lock, so reading conductance and
                    // susceptance together means two separate lock cycles.
                    return Session.Properties.Get<Double>(ChannelName, Properties.OpenCableCompSusceptance);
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
                    Session.Properties.Set<Double>(ChannelName, Properties.OpenCableCompSusceptance, value);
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
