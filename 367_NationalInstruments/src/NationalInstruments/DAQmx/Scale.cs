using System;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{ 
    /// <summary> 
    /// A scale is a transformation applied to the data.
    /// </summary> 
    [DebuggerDisplay("\\{Name={Name}}")]
    public abstract class Scale : System.MarshalByRefObject,
        System.IDisposable
    {
        /// <summary>
        /// Set once and never cleared; every public member checks it, so a disposed scale throws
        /// ObjectDisposedException instead of reaching the driver.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// The scale is identified to the driver only by this name, so every property reads or
        /// writes whatever scale currently bears it.
        /// </summary>
        internal string m_name; 
        internal ILogger m_logger; 
 
        /// <summary> 
        /// Gets or sets a description of the scale.
        /// </summary> 
        public string Description
        { 
            get 
            {
                ThrowIfDisposed(); 
                string description = null;
                // Each read goes to the driver, so the value reflects changes made elsewhere since
                // this object was created.
                Api.Internal.DaqSystem.GetScaleDescr(m_name, out description, m_logger);
                return description;
            } 
            set 
            { 
                ThrowIfDisposed();
                // Both the name and the new text are converted to UTF-8 before the native call,
                // and a non-zero status becomes an exception through the logger.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleDescr(Utf8.ConvertString(m_name), Utf8.ConvertString(value)), m_logger); 
            } 
        }
 
        /// <summary>
        /// Gets or sets the units of this scale.
        /// </summary>
        public string ScaledUnits 
        {
            get 
            { 
                ThrowIfDisposed(); 
                string units = null;
                Api.Internal.DaqSystem.GetScaleScaledUnits(m_name, out units, m_logger);
                return units;
            } 
            set 
            {
                ThrowIfDisposed();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleScaledUnits(Utf8.ConvertString(m_name), Utf8.ConvertString(value)), m_logger); 
            }
        } 
        /// <summary> 
        /// Gets or sets the customary units the scaling equation acts on.
        /// </summary> 
        public ScalePreScaledUnits PreScaledUnits
        {
            get 
            {
                ThrowIfDisposed(); 
                UnitsPreScaled data = default(UnitsPreScaled); 
                // The native value is fetched as the internal enum and cast to the public one, so
                // the two enums must keep matching numeric values.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScalePreScaledUnits(Utf8.ConvertString(m_name), ref data), m_logger); 
                return (ScalePreScaledUnits)data; 
            }
            set 
            {
                ThrowIfDisposed();
                // The public value is cast straight to the internal enum with no range check; an
                // undefined value is passed on for the driver to reject.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScalePreScaledUnits(Utf8.ConvertString(m_name), (UnitsPreScaled)value), m_logger);
            } 
        }
 
        /// <summary> 
        /// Gets the name of this scale. 
        /// </summary>
        public string Name 
        {
            get
            {
                ThrowIfDisposed(); 
                return m_name; 
            }
            // Only the local name changes; nothing is renamed in the driver, so later calls
            // address whichever scale has the new name.
            set 
            { 
                ThrowIfDisposed();
                m_name = value; 
            }
        }

        /// <summary> 
        /// Gets an indication of the type of this scale.
        /// </summary> 
        public ScaleType Type 
        {
            get 
            {
                ThrowIfDisposed();
                Api.Internal.ScaleType data = default(Api.Internal.ScaleType);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleType(Utf8.ConvertString(m_name), ref data), m_logger); 
                // Same cast rule as PreScaledUnits: the internal and public ScaleType must share
                // numeric values.
                return (ScaleType)data;
            } 
        } 

        /// <summary> 
        /// Returns the name of this object.
        /// </summary>
        public override string ToString()
        { 
            // Throws once disposed, so a debugger or log call on a disposed scale raises an
            // exception instead of printing.
            ThrowIfDisposed();
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: Name={1}", this.GetType().Name, Name); 
        } 

        /// <summary> 
        /// This constructor is used to create the real scale object.
        /// </summary>
        internal Scale(string name) 
        { 
            m_name = name;
            // The logger is captured once at construction from the local system; later changes to
            // that logger do not reach this scale.
            m_logger = DaqSystem.Local.Logger;
        }

        /// <summary> 
        /// Throws an exception if the scale has been disposed.
        /// </summary> 
        internal void ThrowIfDisposed() 
        {
            if (m_disposed) 
            {
                throw new System.ObjectDisposedException("Scale");
            }
        } 
#region Disposing the Scale or its friends

        /// <summary> 
        /// Disposes of managed and unmanaged resources.
        /// </summary> 
        /// <param name="disposing">Whether managed resources are being disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both paths end in ReleaseResources, which only sets the disposed flag; no native
            // handle is freed here.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseResources();
            }
        } 

        /// <summary> 
        /// Disposes of managed and unmanaged resources.
        /// </summary> 
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here, so this call only matters for a derived class that
            // adds one.
            GC.SuppressFinalize(this);
        }
        
        private void DisposeManaged()
        {
            ReleaseResources();
        } 

        private void ReleaseResources() 
        {
            // Guarded so that repeated Dispose calls are harmless.
            if (!m_disposed) 
            {
                m_disposed = true; 
            }
        } 

#endregion
    } 
} // NationalInstruments.DAQmx
