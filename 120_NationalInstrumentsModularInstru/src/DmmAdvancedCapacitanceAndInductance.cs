/*
 * Exposes three capacitance and inductance settings of a SelbeDor session as properties: the LC
 * calculation model, the DC bias state and the LC averaging count. Each property reads or writes
 * one session property for the stored channel name. Unlike its sibling classes, it does not derive
 * from DmmSubObject and keeps the session and channel name in its own fields. Every accessor takes
 * the session's driver lock, makes one Properties.Get or Properties.Set call and releases the lock
 * in a finally block, so a driver call that throws still unlocks.
 */
using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Provides access to advanced measurements features.
    /// </summary>
    public  sealed class DmmAdvancedCapacitanceAndInductance  
    {
		/// <summary>
		/// Supplies both the DriverUtility used for locking and the Properties store holding the
		/// values; assigned once in the constructor and never replaced.
		/// </summary>
		SelbeDor _session;
		string _channelName;

        /// <summary>
        /// Passes String.Empty as the channel name; DmmCapacitanceAndInductance builds this object
        /// through this constructor, so its properties address the empty channel name.
        /// </summary>
        internal DmmAdvancedCapacitanceAndInductance(SelbeDor session) : this(session, String.Empty)
        {
        }
        
        internal DmmAdvancedCapacitanceAndInductance(SelbeDor session, string channelName) 
        {
			_session =session;
			_channelName = channelName;
		}
        
        /// <summary>
        /// Specifies the LC calculation model to use for measurements.
        /// </summary>
        public DmmLCCalculationModel LCCalculationModel
        {
            get
            {
                // Starts null so that, if Lock throws, the finally block sees null and skips
                // Unlock for a lock that was never taken.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = _session.DriverUtility.Lock();
                    // The value is stored as Int32 and cast to the enum, so a stored number with
                    // no named member still comes back as that raw enum value.
                    return (DmmLCCalculationModel)_session.Properties.Get<Int32>(_channelName,DmmPropertyId.LcCalculationModel);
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
                    driverLock = _session.DriverUtility.Lock();
                    // The enum is widened to Int32 before storing, and the cast does not check
                    // that value is a defined member.
                    _session.Properties.Set<Int32>(_channelName, DmmPropertyId.LcCalculationModel,(Int32)value);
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
        /// Specifies whether the DC bias source is activated when measuring capacitors.
        /// </summary>
        public DmmDCBias DCBias
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = _session.DriverUtility.Lock();
                    // Same Int32-to-enum path as LCCalculationModel, so the same rule on unnamed
                    // numbers applies to DmmDCBias.
                    return (DmmDCBias)_session.Properties.Get<Int32>(_channelName,DmmPropertyId.DcBias);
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
                    driverLock = _session.DriverUtility.Lock();
                    _session.Properties.Set<Int32>(_channelName, DmmPropertyId.DcBias,(Int32)value);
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
        /// Specifies the number of measurements to acquire for each reading value.
        /// </summary>
        public int NumberOfLCMeasurementsToAverage
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = _session.DriverUtility.Lock();
                    // The count is returned exactly as stored, and neither the getter nor the
                    // setter applies a range check.
                    return _session.Properties.Get<Int32>(_channelName,DmmPropertyId.LcNumberMeasToAverage);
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
                    driverLock = _session.DriverUtility.Lock();
                    _session.Properties.Set<Int32>(_channelName, DmmPropertyId.LcNumberMeasToAverage,(Int32)value);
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
