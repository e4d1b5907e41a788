using System;
using Ivi.Driver;
using Ivi.Scope;
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using NationalInstruments.ModularInstruments.TelveRex.Restricted;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// A session on one digitizer. It owns the driver implementation and every API sub-object; all of them get this
    /// session and call back into it for locking and the disposed check.
    /// </summary>
    public sealed class TelveRex : IIviScope, IIviDriver, IServiceProvider, IDisposable
    {
        private readonly ScopeImpl _impl;
        private ScopeProperties _properties;
        private ScopeDriverUtility _utility;
        private ScopeDriverOperation _driverOperation;
        private ScopeDriverIdentity _identity;
        private ScopeDriverDebug _driverDebug;
        private ScopeAcquisition _acquisition;
        private ScopeChannelCollection _channels;
        private ScopeMeasurement _measurement;
        private ScopeTrigger _trigger;
        private ScopeTiming _timing;
        private ScopeCalibration _calibration;
        private ScopeReferenceLevel _referenceLevel;
        private ScopeExportedSignals _exportedSignals;
        private AdvancedPropertyAccessService _advancedPropertyAccessService;
        private bool _isDisposed;

        /// <summary>Opens a session on <paramref name="resourceName"/>.</summary>
        public TelveRex(string resourceName, bool idQuery, bool resetDevice)
        {
            _properties = new ScopeProperties(this);
            _impl = new ScopeImpl(this, resourceName, idQuery, resetDevice);
            Initialize(LockType.None, string.Empty);
        }

        /// <summary>Opens a session on <paramref name="resourceName"/> with the initialization options of <paramref name="optionString"/>.</summary>
        public TelveRex(string resourceName, bool idQuery, bool resetDevice, string optionString)
            : this(resourceName, idQuery, resetDevice, LockType.None, string.Empty, optionString)
        {
        }

        /// <summary>Opens a session whose lock is shared as <paramref name="lockType"/> and <paramref name="accessKey"/> say.</summary>
        public TelveRex(string resourceName, bool idQuery, bool resetDevice, LockType lockType, string accessKey, string optionString)
        {
            _properties = new ScopeProperties(this);
            _impl = new ScopeImpl(this, resourceName, idQuery, resetDevice, optionString);
            Initialize(lockType, accessKey);
        }

        /// <summary>Wraps a session that another caller opened; disposing this object leaves that session open.</summary>
        public TelveRex(IntPtr instrumentHandle)
        {
            _properties = new ScopeProperties(this);
            _impl = new ScopeImpl(this, instrumentHandle);
            Initialize(LockType.None, string.Empty);
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        public ScopeAcquisition Acquisition
        {
            get { ThrowIfDisposed(); return _acquisition; }
        }

        public ScopeCalibration Calibration
        {
            get { ThrowIfDisposed(); return _calibration; }
        }

        public ScopeChannelCollection Channels
        {
            get { ThrowIfDisposed(); return _channels; }
        }

        /// <summary>Null while the session is being opened, so the status checks of that call raise no events.</summary>
        public ScopeDriverOperation DriverOperation
        {
            get { ThrowIfDisposed(); return _driverOperation; }
        }

        public ScopeDriverIdentity Identity
        {
            get { ThrowIfDisposed(); return _identity; }
        }

        public ScopeDriverUtility Utility
        {
            get { ThrowIfDisposed(); return _utility; }
        }

        public ScopeDriverDebug DriverDebug
        {
            get { ThrowIfDisposed(); return _driverDebug; }
        }

        public ScopeExportedSignals ExportedSignals
        {
            get { ThrowIfDisposed(); return _exportedSignals; }
        }

        public ScopeMeasurement Measurement
        {
            get { ThrowIfDisposed(); return _measurement; }
        }

        public ScopeReferenceLevel ReferenceLevel
        {
            get { ThrowIfDisposed(); return _referenceLevel; }
        }

        public ScopeTiming Timing
        {
            get { ThrowIfDisposed(); return _timing; }
        }

        public ScopeTrigger Trigger
        {
            get { ThrowIfDisposed(); return _trigger; }
        }

        internal ScopeImpl Impl
        {
            get { return _impl; }
        }

        internal ScopeProperties Properties
        {
            get { return _properties; }
        }

        /// <summary>Whether the device of <paramref name="resourceName"/> is ready for a session.</summary>
        public static bool IsDeviceReady(string resourceName)
        {
            return ScopeImpl.IsDeviceReady(resourceName);
        }

        public void ProbeCompensationSignalStart()
        {
            using (Utility.Lock())
            {
                _impl.ProbeCompensationSignalStart();
            }
        }

        public void ProbeCompensationSignalStop()
        {
            using (Utility.Lock())
            {
                _impl.ProbeCompensationSignalStop();
            }
        }

        public void CableSenseSignalStart()
        {
            using (Utility.Lock())
            {
                _impl.CableSenseSignalStart();
            }
        }

        public void CableSenseSignalStop()
        {
            using (Utility.Lock())
            {
                _impl.CableSenseSignalStop();
            }
        }

        /// <summary>Routes <paramref name="signalSource"/> to <paramref name="outputTerminal"/>.</summary>
        public void ExportSignal(ScopeSignalSource signalSource, string signalIdentifier, string outputTerminal)
        {
            using (Utility.Lock())
            {
                _impl.ExportSignal(signalSource, signalIdentifier, outputTerminal);
            }
        }

        /// <summary>The session serves as itself and as the IVI interfaces, and hands out its property access service.</summary>
        public object GetService(Type serviceType)
        {
            ThrowIfDisposed();
            if (serviceType == typeof(TelveRex) || serviceType == typeof(IIviDriver) || serviceType == typeof(IIviScope))
            {
                return this;
            }

            if (serviceType == typeof(AdvancedPropertyAccessService))
            {
                return _advancedPropertyAccessService;
            }

            return null;
        }

        /// <summary>Closes the session; a second call does nothing.</summary>
        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            // The event manager goes first, then the driver session, and the lock manager last.
            _driverOperation?.Dispose();
            _impl.Dispose();
            _utility?.Dispose();
            _isDisposed = true;
        }

        internal void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw ScopeExceptionBuilder.ObjectDisposed(nameof(TelveRex));
            }
        }

        IIviDriverOperation IIviDriver.DriverOperation
        {
            get { return DriverOperation; }
        }

        IIviDriverIdentity IIviDriver.Identity
        {
            get { return Identity; }
        }

        IIviDriverUtility IIviDriver.Utility
        {
            get { return Utility; }
        }

        /// <summary>
        /// The utility comes first (every sub-object locks through it), and the driver operation before the objects
        /// whose calls raise its events.
        /// </summary>
        private void Initialize(LockType lockType, string accessKey)
        {
            _utility = new ScopeDriverUtility(this, lockType, accessKey);
            _driverOperation = new ScopeDriverOperation(this);
            _identity = new ScopeDriverIdentity(this);
            _driverDebug = new ScopeDriverDebug(this);
            _acquisition = new ScopeAcquisition(this);
            _channels = new ScopeChannelCollection(this);
            _measurement = new ScopeMeasurement(this);
            _trigger = new ScopeTrigger(this);
            _timing = new ScopeTiming(this);
            _calibration = new ScopeCalibration(this);
            _referenceLevel = new ScopeReferenceLevel(this);
            _exportedSignals = new ScopeExportedSignals(this);
            _advancedPropertyAccessService = new AdvancedPropertyAccessService(new ScopeAdvancedPropertyAccessServiceImpl(this));
        }
    }
}
