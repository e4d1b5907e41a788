using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a switch channel for configuring physical switch channels.
    /// </summary>
    [Obsolete("This type is obsolete.")]
    public class SwitchChannel : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Gets or sets the usage for the switch channel.
        /// </summary>
        public SwitchChannelUsage Usage
        {
            get
            {
                ThrowIfDisposed();
                // The native call fills this through the ref argument; the 0 is only returned if
                // the call fails, and then the error check throws first.
                SwitchUsageTypes value = 0;
                // The channel name is converted to UTF-8 for each call, because the native API
                // takes narrow strings.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanUsage(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                // Assumes SwitchChannelUsage and SwitchUsageTypes share underlying values; the
                // cast does no range check, so an unknown driver value passes through unchanged.
                return (SwitchChannelUsage) value;
            }
            set
            {
                ThrowIfDisposed();
                // The cast does no range check; a value that is not defined reaches the driver,
                // and the driver's error code is turned into an exception.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetSwitchChanUsage(Utf8.ConvertString(m_switchChannelName), (SwitchUsageTypes) value), m_logger);
            }
        }

        /// <summary>
        /// Gets or sets whether analog bus sharing is enabled for the switch channel.
        /// </summary>
        public bool AnalogBusSharingEnable
        {
            // The bool is marshalled as a single byte instead of the default four-byte Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                int value = 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanAnlgBusSharingEnable(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                // The driver returns an int flag, and any nonzero value counts as enabled.
                return value != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                // Sent as 1 or 0, since the driver takes an int and not a managed bool.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetSwitchChanAnlgBusSharingEnable(Utf8.ConvertString(m_switchChannelName), value ? 1 : 0), m_logger);
            }
        }

        /// <summary>
        /// Specifies in amperes the maximum current the switch can reliably carry (based on carry
        /// voltage) for AC signals.
        /// </summary>
        public Double MaxACCarryCurrent
        {
            get
            {
                ThrowIfDisposed();
                // Each limit getter queries the driver on every access and caches nothing, so
                // repeated reads cost one native call each.
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACCarryCurrent(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in amperes the maximum current the switch can reliably switch (based on
        /// switching voltage) for AC signals.
        /// </summary>
        public Double MaxACSwitchCurrent
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACSwitchCurrent(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in watts the maximum power for carrying signals in the switches closed relay
        /// state.
        /// </summary>
        public Double MaxACCarryPower
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACCarryPwr(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in watts the maximum power rating for switching AC power.
        /// </summary>
        public Double MaxACSwitchPower
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACSwitchPwr(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in amperes the maximum current the switch can reliably carry (based on carry
        /// voltage) for DC signals.
        /// </summary>
        public Double MaxDCCarryCurrent
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCCarryCurrent(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in amperes the maximum current the switch can reliably switch (based on
        /// switching voltage) for DC signals.
        /// </summary>
        public Double MaxDCSwitchCurrent
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCSwitchCurrent(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in watts the maximum power for carrying signals in the switches closed relay
        /// state.
        /// </summary>
        public Double MaxDCCarryPower
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCCarryPwr(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in watts the maximum power rating of switching DC power.
        /// </summary>
        public Double MaxDCSwitchPower
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCSwitchPwr(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in volts the maximum voltage the switch can reliably carry for AC signals.
        /// </summary>
        public Double MaxACVoltage
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACVoltage(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in volts the maximum voltage the switch can reliably carry for DC signals.
        /// </summary>
        public Double MaxDCVoltage
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCVoltage(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies the wire mode the device is configured to use.
        /// </summary>
        public Int64 WireMode
        {
            get
            {
                ThrowIfDisposed();
                // The driver reports wire mode as an unsigned 32-bit value. Widening to Int64
                // keeps values above Int32.MaxValue positive, so 4294967295 is returned as
                // 4294967295, not -1.
                uint value = 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanWireMode(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return (Int64) value;
            }
        }
        
        /// <summary>
        /// Specifies the frequency response of a switch in hertz.  Bandwidth is the frequency
        /// where sine wave signal begins to drop 3dB below peak.
        /// </summary>
        public Double Bandwidth
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanBandwidth(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        /// <summary>
        /// Specifies in ohms the impedance of a switch.  Resistance represented by the switch
        /// when the relay is closed.
        /// </summary>
        public Double Impedance
        {
            get
            {
                ThrowIfDisposed();
                Double value = (double) 0;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanImpedance(Utf8.ConvertString(m_switchChannelName), ref value), m_logger);
                return value;
            }
        }
        
        #region Additional Methods

        /// <summary>
        /// Returns the name of this type.
        /// </summary>
        /// <returns>A string containing the switch channel type name.</returns>
        public override string ToString()
        {
            // Even this override throws once the instance is disposed.
            ThrowIfDisposed();
            // Returns the runtime type name, so a derived type reports its own name, not the
            // channel name.
            return GetType().Name;
        }

        #endregion
        
        #region Constructor/Destructor

        #region Internal Constructors

        /// <summary>
        /// Reads the usage once and discards the result, so a name the driver rejects raises the
        /// driver error here and no instance is created for it.
        /// </summary>
        internal SwitchChannel(string switchChannelName, ILogger logger)
        {
            m_switchChannelName = switchChannelName;
            m_logger = logger;
            
            // The value is not kept, and Usage always queries the driver afresh.
            SwitchUsageTypes value = 0;
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchChanUsage(Utf8.ConvertString(switchChannelName), ref value), m_logger);
        }

        #endregion

        #region IDisposable Members

        private void DisposeManaged() { DisposeInternal(); }
        private void DisposeInternal()
        {
            // Nothing is released here; after the flag is set, every member checks it and throws
            // instead of calling the driver.
            if (!m_disposed)
            {
                m_disposed = true;
            }
        }

        /// <summary>
        /// Called first in every member, before any string conversion or native call, so a disposed
        /// instance never reaches the driver.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (m_disposed)
            {
                // The name passed is fixed, so derived types report "SwitchChannel" as the
                // disposed object.
                throw new ObjectDisposedException("SwitchChannel");
            }
        }
        
        /// <summary>
        /// Disposing only sets a flag and releases no native handle, so both branches end in the
        /// same state.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly")]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Both paths reach DisposeInternal, and repeated calls are harmless because the flag
            // is only ever set to true.
            if (disposing)
            {
                DisposeManaged();
                return;
            }
            
            DisposeInternal();
        }
        
        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally releases the managed
        /// resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // There is no finalizer in this class, so the call has effect only for a derived type
            // that declares one.
            GC.SuppressFinalize(this);
        }

        #endregion
        
        #endregion

        #region Private Instance Fields

        /// <summary>
        /// Set once in the constructor and used as the key for every native call; the class itself
        /// never changes it.
        /// </summary>
        internal string m_switchChannelName;
        private bool m_disposed;
        /// <summary>
        /// Passed to every error check so failures are logged; may be whatever the creator passed,
        /// including null.
        /// </summary>
        private ILogger m_logger;
        #endregion
    }
}
