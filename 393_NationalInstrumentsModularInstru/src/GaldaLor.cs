using System;
using System.Security;

using NationalInstruments.ModularInstruments.GaldaLor.Internal;
using NationalInstruments.ModularInstruments.GaldaLor;
using Ivi.Driver;
using Ivi.Swtch;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Defines a structure representing the contents of an error queue entry.
    /// For more information, refer to the GALDALOR API Reference.
    /// </summary>
    public struct SwitchErrorQueryResult
	{
		/// <summary>
		/// A default(SwitchErrorQueryResult) has code 0 and a null message, so every member below
		/// must accept a null message.
		/// </summary>
		int _errorCode;
		string _errorMessage;

		/// <summary>
		/// Internal, so outside the driver only default instances or values returned by the driver
		/// exist.
		/// </summary>
		internal SwitchErrorQueryResult(int errorCode, string errorMessage)
		{
			_errorCode = errorCode;
			_errorMessage = errorMessage;
		}

        /// <summary>
        /// The error code for the error entry. 
        /// For more information, refer to the GALDALOR API Reference.
        /// </summary>
		public int ErrorCode 
		{ 
			get { return _errorCode; } 
		}

        /// <summary>
        /// The error message for the error entry. 
        /// For more information, refer to the GALDALOR API Reference.
        /// </summary>
		public string ErrorMessage 
		{ 
			get { return _errorMessage; } 
		}

		/// <summary>
		/// Returns true is the <paramref name="obj" /> is an instance of <see cref="SwitchErrorQueryResult" /> and if 
		/// it is equal to the current <see cref="SwitchErrorQueryResult" />. 
		/// </summary>
		/// <param name="obj">An object to compare to the current <see cref="SwitchErrorQueryResult" />.</param>
		/// <returns>True if the <paramref name="obj" /> is equal to the current <see cref="SwitchErrorQueryResult" />; 
		/// otherwise, false.
		/// </returns>
        [SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			// A null reference or a boxed value of any other type is never equal to this entry.
			if (!(obj is SwitchErrorQueryResult))
			{
				return false;
			}

			// Unboxes and defers to operator ==, so Equals(object), Equals(SwitchErrorQueryResult)
			// and == all share the same equality rule.
			return (SwitchErrorQueryResult)obj == this;
		}

        /// <summary>
        /// Returns true if the <paramref name="result" /> is equal to the current <see cref="SwitchErrorQueryResult" />.
        /// </summary>
        /// <param name="result">An object to compare to the current <see cref="SwitchErrorQueryResult" />.</param>
        /// <returns>True if the <paramref name="result"/> is equal to the current <see cref="SwitchErrorQueryResult" />; 
        /// otherwise, false.
        /// </returns>
        public bool Equals(SwitchErrorQueryResult result)
		{
			// A struct parameter cannot be null, so no type check is needed here.
			return result == this;
		}

        /// <summary>
        /// A comparison operator supports strong typing and does not coerce the <see cref="SwitchErrorQueryResult" /> types during comparison.
        /// </summary>
        /// <param name="result1">The first <see cref="SwitchErrorQueryResult" /> to compare with <paramref name="result2" />.</param>
        /// <param name="result2">The second <see cref="SwitchErrorQueryResult" /> to compare with <paramref name="result1" />.</param>
        /// <returns>True if the current <paramref name="result1" /> and <paramref name="result2" /> are equal; 
        /// otherwise, false.</returns>
		public static bool operator ==(SwitchErrorQueryResult result1, SwitchErrorQueryResult result2)
		{
			// The static string.Equals is ordinal and accepts null, so two entries with the same
			// code and both messages null compare equal instead of throwing. A null message never
			// equals an empty one.
			return result1.ErrorCode == result2.ErrorCode && string.Equals(result1.ErrorMessage, result2.ErrorMessage);
		}

        /// <summary>
        /// A comparison operator supports strong typing and does not coerce the <see cref="SwitchErrorQueryResult" /> types during comparison.
        /// </summary>
        /// <param name="result1">The first <see cref="SwitchErrorQueryResult" /> to compare with <paramref name="result2" />.</param>
        /// <param name="result2">The second <see cref="SwitchErrorQueryResult" /> to compare with <paramref name="result1" />.</param>
        /// <returns>False if the current <paramref name="result1" /> and <paramref name="result2" /> are equal; 
        /// otherwise, true.</returns>
        public static bool operator !=(SwitchErrorQueryResult result1, SwitchErrorQueryResult result2)
		{
			// Defined as the negation of ==, so the two operators can never disagree.
			return !(result1 == result2);
		}

		/// <summary>
		/// Returns a hash code of the instance.
        /// <seealso cref="Object.GetHashCode" />
		/// </summary>
		/// <returns>A hash code for the instance.</returns>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			// Equal entries always get equal hashes. A null message adds 0, which matches ==
			// treating two nulls as equal. For example, code 5 with a null message hashes to 5,
			// because an int hashes to its own value.
			return ErrorCode.GetHashCode() ^ (ErrorMessage == null ? 0 : ErrorMessage.GetHashCode());
		}
	}

    /// <summary>
    /// Provides a .NET wrapper for the switch instrument driver API
    /// </summary>
    public sealed class GaldaLor : IIviSwtch, IDisposable
    {
        /// <summary>
        /// Only Dispose(bool) sets this, and it is never reset, so a disposed session cannot be
        /// reopened.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Assigned only in constructors. Dispose releases it but leaves the reference in place.
        /// </summary>
        internal SwitchImpl Impl { get; set; }

        /// <summary> 
        /// Provides property access functionality for this class 
        /// </summary> 
        /// <remarks> 
        /// Do not lock on this object to implement thread safety. 
        /// Use the <see cref="SwitchLock"/> object for thread safety. 
        /// </remarks> 
        internal Ivi.Driver.LockManager IviLockManager { get; set; }

        /// <summary> 
        /// Used to implement property access in a thread safe manner. 
        /// </summary> 
        internal readonly object SwitchLock = new object();
        /// <summary> 
        /// Provides coercion, range validation and range description for properties 
        /// </summary> 
        internal SwitchProperties Properties { get; set; }
        private SwitchModuleCharacteristics _moduleCharacteristics;
        private AdvancedPropertyAccessService _advancedPropertyAccessService;
        private SwitchDriverOperation _driverOperation;
        private SwitchChannelCollection _channels;
        private SwitchScan _scan;
        private SwitchPath _path;
        private SwitchRelayOperations _relayOperations;
        private SwitchCoercionInfo _coercionInfo;
        private SwitchInterchangeabilityInfo _interchangeabilityInfo;
        private SwitchDriverUtility _driverUtility;
        private SwitchDriverIdentity _driverIdentity;
        private SwitchErrorInfoUtility _errorInfoUtility;

        #region Constructors
        /// <summary>
        /// Creates an instance of GaldaLor using IVI semantics to initialize the device.     
        /// </summary>
        /// <param name="resourceName">
        /// Specify the name assigned to the GaldaLor supported device
        /// you want to initialize in Measurement & Automation Explorer\'s (MAX)
        /// Devices and Interfaces node. If you enter an alias for the device,
        /// you must enable the Custom resource names option and restart the IVI
        /// Compliance Package. </param>
        /// <param name="idQuery">
        /// Specify whether or not you want the instance constructor to verify
        /// that it can communicate with the switch. The IVI Compliance Package
        /// verifies the switch you initialize is a type supported by this
        /// driver. </param>
        /// <param name="resetDevice">
        /// Specify whether you want to reset the device during the instance
        /// constructor.</param>
        public GaldaLor(string resourceName, bool idQuery, bool resetDevice)
            : this(resourceName, idQuery, resetDevice, string.Empty, LockType.None, string.Empty)
        {
        }

        /// <summary>
        /// Creates an instance of GaldaLor using IVI semantics to initialize the device.     
        /// </summary>
        /// <param name="resourceName">
        /// Specify the name assigned to the GaldaLor supported device
        /// you want to initialize in Measurement & Automation Explorer\'s (MAX)
        /// Devices and Interfaces node. If you enter an alias for the device,
        /// you must enable the Custom resource names option and restart the IVI
        /// Compliance Package. </param>
        /// <param name="idQuery">
        /// Specify whether or not you want the instance constructor to verify
        /// that it can communicate with the switch. The IVI Compliance Package
        /// verifies the switch you initialize is a type supported by this
        /// driver. </param>
        /// <param name="resetDevice">
        /// Specify whether you want to reset the device during the instance
        /// constructor.</param>
        /// <param name="optionString">
        /// Specify the initial values for certain properties for the driver.
        /// You can set this property to a null reference \(Nothing in Visual
        /// Basic\) or empty string, in which case the instance uses the default
        /// values.
        /// You can include the following properties in this parameter. To set the
        /// Range Check property, include the following text in the optionString
        /// parameter:
        ///  RangeCheck=1
        /// To set the Query Instrument Status property, include the following
        /// text in the optionString parameter:
        ///  QueryAlrirenStatus=1
        /// Specify multiple values by separating each name-value pair with a
        /// comma as in the following example:
        ///  RangeCheck=1,QueryAlrirenStatus=1
        /// QueryAlrirenStatus does not automatically query the switch for errors
        /// and status when you place channels in a scan list or paths in a path
        /// list. Setting QueryAlrirenStatus to 1 does not provide an error message
        /// when you attempt to configure a path that is in use or has failed
        /// external relays. Refer to Scanning Semantics in the hardware
        /// documentation for more information.</param>
        public GaldaLor(string resourceName, bool idQuery, bool resetDevice, string optionString)
            : this(resourceName, idQuery, resetDevice, optionString, LockType.None, string.Empty)
        {
        }

        /// <summary>
        /// Creates an instance of GaldaLor using GALDALOR semantics to initialize the device.
        /// </summary>
        /// <param name="resourceName">
        /// Specify DAQ name or IP address of the instrument in Measurement & Automation Explorer's (MAX)
        /// Devices and Interfaces node. You can also include an IP address and configuration name 
        /// (for example, TCPIP::dev.example::conname). To view available DAQ names and 
        /// configuration names, refer to Device Names and Configuration Name in 
        /// the <em>GALDALOR Driver Readme</em>.
        /// </param>
        /// <param name="topology">
        /// Specify the toplogy you want the driver to initialize during construction. 
        /// For a complete list of supported topologies for this instrument, refer to 
        /// the GALDALOR API Reference.
        /// </param>
        /// <param name="simulate">
        /// Specify simulation mode.
        /// </param>
        /// <param name="resetDevice">
        /// Specify whether you want to reset the device during the instance constructor.
        /// </param>
        public GaldaLor(string resourceName, string topology, bool simulate, bool resetDevice)
            : this(resourceName, topology, simulate, resetDevice, LockType.None, string.Empty)
        {
        }

        // the following private constructors are used for lock constructors
        private GaldaLor(string resourceName, bool idQuery, bool resetDevice, Ivi.Driver.LockType lockType, string accessKey)
            : this(resourceName, idQuery, resetDevice, string.Empty, lockType, accessKey)
        {
        }

        /// <summary>
        /// Every shown public constructor reaches this one or the topology overload with
        /// LockType.None and an empty access key.
        /// </summary>
        private GaldaLor(string resourceName, bool idQuery, bool resetDevice, string optionString, Ivi.Driver.LockType lockType, string accessKey)
        {
            // Impl is assigned before InitializeSubObjects runs, because the note there requires
            // the lock manager to be created after Impl exists. Keep this assignment first.
            Impl = new SwitchImpl(this, resourceName, idQuery, resetDevice, optionString);
            InitializeSubObjects(lockType, accessKey);
        }

        private GaldaLor(
            string resourceName,
            string topology,
            bool simulate,
            bool resetDevice,
            Ivi.Driver.LockType lockType,
            string accessKey)
        {
            // Same ordering rule as the IVI-semantics constructor: create Impl, then build the
            // sub-objects.
            Impl = new SwitchImpl(this, resourceName, topology, simulate, resetDevice);
            InitializeSubObjects(lockType, accessKey);
        }

        /// <summary>
        /// The lock type and access key are used only by the LockManager. Each sub-object receives
        /// this session and is created exactly once per instance.
        /// </summary>
        private void InitializeSubObjects(Ivi.Driver.LockType locktype, string accesskey)
        {
            // Instantiate all of the class-scoped objects here
            _moduleCharacteristics = new SwitchModuleCharacteristics(this);
            _driverOperation = new SwitchDriverOperation(this);
            _channels = new SwitchChannelCollection(this);
            _scan = new SwitchScan(this);
            _path = new SwitchPath(this);
            _relayOperations = new SwitchRelayOperations(this);
            _coercionInfo = new SwitchCoercionInfo(this);
            _interchangeabilityInfo = new SwitchInterchangeabilityInfo(this);
            _driverUtility = new SwitchDriverUtility(this);
            _errorInfoUtility = new SwitchErrorInfoUtility(this);
            _driverIdentity = new SwitchDriverIdentity(this);

            // initialize lock manager object before any work is done but after impl object is created
            IviLockManager = new Ivi.Driver.LockManager(this, locktype, accesskey);
            // Created after the lock manager.
            Properties = new SwitchProperties(this);
            // The service object wraps an implementation bound to this session's Properties, so it
            // comes after them. GetService hands out this single instance.
            _advancedPropertyAccessService = new AdvancedPropertyAccessService(new SwitchAdvancedPropertyAccessServiceImpl(this));
        }
        #endregion

        /// <summary>
        /// This constructor is to be used by LabVIEW only.
        /// </summary>
        /// <param name="instrumentHandle">Handle obtained from LabVIEW</param>
        public GaldaLor(IntPtr instrumentHandle)
        {
            // Wraps an existing handle instead of opening a new session. Locking is always
            // LockType.None here.
            Impl = new SwitchImpl(this, instrumentHandle);
            InitializeSubObjects(LockType.None, string.Empty);
        }

        #region IDisposable
        /// <summary>
        /// Releases managed and unmanaged resources used by instance of GaldaLor class.
        /// <seealso cref="IDisposable.Dispose()" />
        /// </summary>
        [SecuritySafeCriticalAttribute]
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released everything, so the runtime is told not to
            // finalize this object.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Checked without the lock so that repeated Dispose calls return early without
            // contending for SwitchLock.
            if (!_disposed)
            {
                lock (SwitchLock)
                {
                    // Checked again inside the lock so that when two threads race past the outer
                    // check, only one of them releases the resources.
                    if (!_disposed)
                    {
                        // In the shown code this method is only called from Dispose() with true,
                        // so this branch always runs.
                        if (disposing)
                        {
                            // Releases the driver-operation object first, then Impl, then the lock
                            // manager last. Keep this order when adding new members.
                            if (DriverOperation != null)
                            {
                                _driverOperation.Dispose();
                            }
                            if (Impl != null)
                            {
                                Impl.Dispose();
                            }
                            if (IviLockManager != null)
                            {
                                IviLockManager.Dispose();
                            }
                        }

                        // Set only after the resources are released. From here on,
                        // DangerousGetInstrumentHandle and GetService throw
                        // ObjectDisposedException, and this method does nothing on later calls.
                        _disposed = true;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Indicates if the the underlying session has been disposed.
        /// </summary>
        /// <returns>
        /// Returns false if the session is not disposed. Returns true if
        /// the session is disposed.
        /// </returns>
        public bool IsDisposed
        {
            // Read without taking SwitchLock, so this is only a snapshot of the disposed state.
            get { return _disposed; }
        }


        #region Public members
        /// <summary> 
        /// Provides access to the switch driver\'s state caching and coercion
        /// behavior when you set or retrieve properties.
        /// </summary>
        /// <remarks>    
        /// State caching helps the driver eliminate redundant communication with
        /// the instrument. The first time you set a value, the driver sends the
        /// instruction and updates its cache. If you set the same value, the
        /// driver does not have to duplicate the instruction. If you retrieve
        /// the value the first time, the driver obtains it from the instrument
        /// and updates its cache. If you retrieve the value again, the driver
        /// returns the cached value.
        /// The IVI specification discusses the coercion behavior of the driver. A
        /// driver is required to coerce some properties if you set them to
        /// out-of-range values. For example, if you set the
        /// RelayControl.RelayDriveMode property to IviSwtchDriveModeStayOn and
        /// then set RelayControl.MaximumLatchedCurrent to a value greater than
        /// that allowed in this mode, the driver coerces the
        /// RelayControl.MaximumLatchedCurrent property value to the maximum
        /// allowed in latched operation.
        /// If you get a property value that the driver has coerced, the driver
        /// returns a warning to notify you that it coerced the value and returns
        /// the coerced value.
        /// </remarks>
        public SwitchModuleCharacteristics ModuleCharacteristics
        {
            get
            {
                // These getters keep returning the same objects even after disposal. Only the
                // handle and service accessors check the disposed flag.
                return _moduleCharacteristics;
            }
        }
        /// <summary>
        /// Returns collections of channels you use to configure, control and monitor your switch. 
        /// </summary>
        public SwitchChannelCollection Channels
        {
            get
            {
                return _channels;
            }
        }
        /// <summary>
        /// Groups the methods and properties you use to define and run scans.
        /// </summary>
        public SwitchScan Scan
        {
            get
            {
                return _scan;
            }
        }

        /// <summary>
        /// Groups the methods you use to set and modify paths and the method you use to commit  
        /// the state of the paths to the switch.
        /// </summary>
        public SwitchPath Path
        {
            get
            {
                return _path;
            }
        }

        /// <summary>
        /// Group methods and properties to set and monitor the relays on switch modules which
        /// some module are equipped with.
        /// </summary>
        public SwitchRelayOperations RelayOperations
        {
            get
            {
                return _relayOperations;
            }
        }

        /// <summary>
        /// Groups methods for obtaining information about channels and paths.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SwitchCoercionInfo CoercionInfo
        {
            get
            {
                return _coercionInfo;
            }
        }

        /// <summary>
        /// Groups methods for obtaining information paths and topologies.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SwitchInterchangeabilityInfo InterchangeabilityInfo
        {
            get
            {
                return _interchangeabilityInfo;
            }
        }

        /// <summary>
        /// Provides methods to parse the driver’s extended error information.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SwitchErrorInfoUtility ErrorInfoUtility
        {
            get
            {
                return _errorInfoUtility;
            }
        }
        /// <summary>
        /// Provides access to methods that are useful for interacting with the hardware
        /// </summary>
        [Obsolete("Use Utility Property instead of this property")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SwitchDriverUtility DriverUtility
        {
            get
            {
                // Returns the same instance as Utility, so the obsolete property and its
                // replacement behave identically.
                return _driverUtility;
            }
        }
        /// <summary>
        /// Provides access to methods that are useful for interacting with the hardware
        /// </summary>
        public SwitchDriverUtility Utility
        {
            get
            {
                return _driverUtility;
            }
        }
        /// <summary>
        /// Defines identity of this instance of driver.
        /// </summary>
        public SwitchDriverIdentity Identity
        {
            get
            {
                return _driverIdentity;
            }
        }

        /// <summary>
        /// Groups methods for obtaining information about instrument identity and checking status.
        /// </summary>
        public SwitchDriverOperation DriverOperation
        {
            get
            {
                return _driverOperation;
            }
        }

        /// <summary>
        /// Return the DAQ device handle. If the instance of the driver is not initialized, object disposed exception will be thrown.
        /// </summary>
        /// <returns>Returns IntPtr object session handle.</returns>
        public IntPtr DangerousGetInstrumentHandle()
        {
            // Checked before Impl is touched, so a disposed session reports
            // ObjectDisposedException instead of reaching into an Impl whose handle has already
            // been released.
            if (_disposed)
            {
                throw SwitchExceptionBuilder.ObjectDisposedException();
            }

            // The raw handle is returned without being tracked by this session. Its validity
            // depends on the session staying undisposed.
            return Impl.Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Closes the I/O session to the instrument.
        /// </summary>
        [SecuritySafeCriticalAttribute]
        public void Close()
        {
            // Only an alias for Dispose. Calling it again after the first close does nothing.
            Dispose();
        }
        #endregion public members

        #region IIviDriver Interface Members
        /// <summary>
        /// The explicit IIviDriver members return the same objects as the public properties, so
        /// both views share state.
        /// </summary>
        IIviDriverOperation IIviDriver.DriverOperation
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return _driverOperation;
            }
        }

        /// <summary>
        /// Maps to the same _driverUtility that backs both Utility and the obsolete DriverUtility.
        /// </summary>
        IIviDriverUtility IIviDriver.Utility
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return _driverUtility;
            }
        }

        IIviDriverIdentity IIviDriver.Identity
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return _driverIdentity;
            }
        }
        #endregion

        #region IIviSwitch interface members
        /// <summary>
        /// Delegates to the public property instead of the field, so any future logic added there
        /// also applies to the interface view.
        /// </summary>
        IIviSwtchChannelCollection IIviSwtch.Channels
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return Channels;
            }
        }

        IIviSwtchPath IIviSwtch.Path
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return Path;
            }
        }
        IIviSwtchScan IIviSwtch.Scan
        {
            [SecuritySafeCriticalAttribute]
            get
            {
                return Scan;
            }
        }
        #endregion

        #region IServiceProvider Members
        /// <summary>
        /// Returns the service object of the requested type, or null if the type is not supported.
        /// </summary>
        /// <param name="serviceType">The type of service object to get.</param>
        /// <returns>The service object, or null.</returns>
        [SecuritySafeCriticalAttribute]
        public object GetService(Type serviceType)
        {
            // A disposed session throws here instead of returning null, so callers can tell
            // "disposed" apart from "service not supported".
            if (_disposed)
            {
                throw SwitchExceptionBuilder.ObjectDisposedException();
            }

            // Returns the same AdvancedPropertyAccessService instance that was built in
            // InitializeSubObjects on every call.
            if (serviceType == typeof(AdvancedPropertyAccessService))
            {
                return _advancedPropertyAccessService;
            }
            // IIviDriver, IIviSwtch and GaldaLor queries all return this same session object.
            if (serviceType == typeof(IIviDriver))
            {
                return this;
            }
            if (serviceType == typeof(IIviSwtch))
            {
                return this;
            }
            if (serviceType == typeof(GaldaLor))
            {
                return this;
            }
            // Any other type yields null, as IServiceProvider requires for unsupported services.
            return null;
        }
        #endregion
    } // GaldaLor
} // NationalInstruments.ModularInstruments.GaldaLor
