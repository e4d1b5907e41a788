using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Ivi.Dmm;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents features specific to capacitance and inductance.
    /// </summary>
    public sealed class DmmCapacitanceAndInductance : DmmSubObject
    {
        DmmOpenCableCompensation _openCableCompensation;
        DmmShortCableCompensation _shortCableCompensation;
        DmmAdvancedCapacitanceAndInductance _advancedCapacitanceAndInductance;

        /// <summary>
        /// Convenience overload that binds the object to the empty channel name, so every property
        /// call below targets the session as a whole rather than one channel.
        /// </summary>
        internal DmmCapacitanceAndInductance(SelbeDor session) : this(session, String.Empty)
        {
        }

        /// <summary>
        /// The three child objects are built once here and handed out by the getters, so callers
        /// always see the same instances. They are created with the session only, so they use the
        /// empty channel name even when this object was given a channel.
        /// </summary>
        internal DmmCapacitanceAndInductance(SelbeDor session, String channelName) : base(session, channelName)
        {
            _openCableCompensation = new DmmOpenCableCompensation(Session);
            _shortCableCompensation = new DmmShortCableCompensation(Session);
            _advancedCapacitanceAndInductance = new DmmAdvancedCapacitanceAndInductance(Session);
        }

        /// <summary>
        /// Specifies the conductance and susceptance values for open cable compensation.
        /// </summary>
        public DmmOpenCableCompensation OpenCableCompensation 
        {
            get { return _openCableCompensation; }
        }
		
		/// <summary>
        /// Specifies the resistance and reactance values for short cable compensation.
        /// </summary>
        public DmmShortCableCompensation ShortCableCompensation 
        {
            get { return _shortCableCompensation; }
        }
		
		/// <summary>
        /// Provides access to advanced measurements features.
        /// </summary>
        public DmmAdvancedCapacitanceAndInductance AdvancedCapacitanceAndInductance 
        {
            get { return _advancedCapacitanceAndInductance; }
        }
		
        /// <summary>
        /// Specifies the type of cable compensation to use for the measurement.
        /// </summary>
        public DmmCableCompensationType CableCompensationType
        {
            get
            {
                // The lock starts as null so the finally block can tell whether Lock() succeeded.
                // If Lock() throws, no Unlock() is attempted on a lock that was never taken.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The device stores this setting as a 32-bit integer, so the value is read as
                    // Int32 and cast to the enum. A value with no matching enum member still casts
                    // without error.
                    return (DmmCableCompensationType)Session.Properties.Get<Int32>(ChannelName,DmmPropertyId.CableCompType);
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
                    // The enum is written as its underlying Int32 value, so the enum members must
                    // keep the numeric values the device expects.
                    Session.Properties.Set<Int32>(ChannelName, DmmPropertyId.CableCompType,(Int32)value);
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
        /// Sets open cable compensation values to the specified values rather than making measurements.
        /// </summary>
        /// <param name="conductance">
		/// Specifies the conductance value, in siemens, to use for open cable compensation.
        /// </param>
        /// <param name="susceptance">
		/// Specifies the susceptance value, in siemens, to use for open cable compensation.
        /// </param>
        public void ConfigureOpenCableCompensation(double conductance, double susceptance)
        {
            DmmDriverLock driverLock = null;
            try
            {
                // Both checks run while the lock is held. A rejected argument leaves the lock
                // through the finally block and the device is never called.
                driverLock = Session.DriverUtility.Lock();
				// Each value is checked on its own. Either one failing stops the call before any
				// compensation value is sent, so the device is never left with only one of the
				// pair.
				DmmParameterCheck.ValidateIsPositive(conductance, "conductance");
				DmmParameterCheck.ValidateIsPositive(susceptance, "susceptance");
                Session.Impl.ConfigureOpenCableCompValues(conductance,susceptance);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
		
		/// <summary>
        /// Sets short cable compensation values to the specified values rather than making measurements.
        /// </summary>
        /// <param name="resistance">
		/// Specifies the resistance value, in ohms, to use for short cable compensation.
        /// </param>
        /// <param name="reactance">
		/// Specifies the reactance value, in ohms, to use for short cable compensation.
        /// </param>
        public void ConfigureShortCableCompensation(double resistance, double reactance)
        {
            DmmDriverLock driverLock = null;
            try
            {
                // The argument checks follow the same order as the open-cable method: lock first,
                // then validate both values, then make a single device call.
                driverLock = Session.DriverUtility.Lock();
				DmmParameterCheck.ValidateIsPositive(resistance, "resistance");
				DmmParameterCheck.ValidateIsPositive(reactance, "reactance");
                Session.Impl.ConfigureShortCableCompValues(resistance,reactance);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
		
		
        /// <summary>
        /// Performs open cable compensation.
        /// </summary>
        /// <param name="conductance">
        /// Is the recorded conductance, in siemens.
        /// </param>
        /// <param name="susceptance">
        /// Is the recorded susceptance, in siemens.
        /// </param>
        public void PerformOpenCableCompensation(out double conductance, out double susceptance)
        {
            // The out values come straight from the device call. If that call throws, the
            // exception propagates after the lock is released and the caller gets no values.
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.PerformOpenCableComp(out conductance,out susceptance);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
		
		/// <summary>
        /// Performs short cable compensation.
        /// </summary>
        /// <param name="resistance">
        /// Is the recorded resistance, in ohms.
        /// </param>
        /// <param name="reactance">
        /// Is the recorded reactance, in ohms.
        /// </param>
        public void PerformShortCableCompensation(out double resistance, out double reactance)
        {
            // The recorded resistance and reactance are passed back to the caller. This method
            // does not store them in the ShortCableCompensation properties.
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.PerformShortCableComp(out resistance,out reactance);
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
