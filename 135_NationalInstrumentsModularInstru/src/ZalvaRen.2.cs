using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.ModularInstruments.ZalvaRen.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
#region ZalvaRen Class

    /// <summary>
    /// <para>Use this class to programmatically interact with DC Power Supplies.</para>
    /// </summary>
    public sealed class ZalvaRen : Ivi.DCPwr.IIviDCPwr, 
                  Ivi.Driver.IIviDriver, System.IServiceProvider, System.IDisposable
    {

        private object _dcPowerSynchronizationObject;

        private bool _isDisposed;
        private string _channelString;
        private int _numberOfChannels;

        private AdvancedPropertyAccessService _advancedPropertyAccessService;
        
        private const string AccessKeyDefaultValue = ""; 
        private const Ivi.Driver.LockType RequestedLockTypeDefaultValue = Ivi.Driver.LockType.AppDomain; 
        private const string ChannelStringDefaultValue = ""; 
        private const string OptionStringDefaultValue = ""; 
                private DCPowerDriverOperation _driverOperation;
        private DCPowerDriverUtility _driverUtility;
        private DCPowerControl _control;
        private DCPowerSource _source;
        private DCPowerMeasurement _measurement;
        private DCPowerOutputCollection _outputs;
        private DCPowerTriggers _triggers;
        private DCPowerEvents _events;
        private DCPowerCalibration _calibration;
        private DCPowerAdvanced _advanced;
        private DCPowerDriverIdentity _driverIdentity;
        private DCPowerImpl _impl;
        private DCPowerProperties _properties;
        private DCPowerErrorInfoUtility _errorInfoUtility;
        private Ivi.Driver.LockManager _iviLockManager;
        private DCPowerDriverDebug _driverDebug;

        internal void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw DCPowerExceptionBuilder.ObjectDisposed("Session");
            }
        }
        /// <summary>
        /// Only this accessor checks for disposal. The section properties below return their fields
        /// without checking.
        /// </summary>
        internal DCPowerImpl Impl
        {
            get 
            {
                ThrowIfDisposed();
                return _impl; 
            }
        }
        internal DCPowerProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        internal Ivi.Driver.LockManager IviLockManager
        {
            get
            {
                return _iviLockManager;
            }
        }

        internal string ChannelString
        {
            get { return _channelString; }
        }

        internal int NumberOfChannels
        {
            get { return _numberOfChannels; }
        }

        internal object DCPowerSynchronizationObject
        {
            get { return _dcPowerSynchronizationObject; }
        }


        /// <summary>
        /// Gets the debug instance.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DCPowerDriverDebug DriverDebug
        {
            // This is null unless debug mode was chosen in InitializeAttributes.
            get
            {
                ThrowIfDisposed();
                return _driverDebug;
            }
        }

        /// <summary>
        /// Runs once, from the end of every constructor. The order matters: Impl and Properties
        /// must already work, channel count must be read before the outputs collection is built,
        /// and the driver operation must come before the other sections. Moving a line up or down
        /// breaks a later one.
        /// </summary>
        private void InitializeAttributes(string channelString, Ivi.Driver.LockType requestedLockType, string accessKey, string optionString, Boolean isServerContext = false)
        {
            // Debug mode is on for every server-context session, and otherwise only when the
            // option string matches RemoteDebugModeOptionsRegex. A null or blank option string
            // never turns it on. When it is off, DriverDebug stays null.
            if (isServerContext || (!string.IsNullOrWhiteSpace(optionString) && DCPowerConstants.RemoteDebugModeOptionsRegex.IsMatch(optionString)))
            {
                _driverDebug = new DCPowerDriverDebug(this, isServerContext);
                // This goes through Impl, so _impl must be assigned before InitializeAttributes is
                // called. Every constructor does this as its first statement.
                Impl.RequestPrivilege(PrivilegeLevel.Monitor);
            }
            // initialize all the restricted stuff first
            // since they don't depend on anything
            _dcPowerSynchronizationObject = new object();
            _properties = new DCPowerProperties(this);
            _channelString = channelString;
            // The empty channel string asks for the count across the whole session, not per
            // channel. This needs _properties, created on the line above.
            _numberOfChannels = Properties.GetInt32(DCPowerPropertyId.ChannelCount, String.Empty);
            // Every public constructor passes the defaults here: an AppDomain lock and an empty
            // access key.
            _iviLockManager = new Ivi.Driver.LockManager((Ivi.Driver.IIviDriver)this, requestedLockType, accessKey);

            //Initialize the SpecificDriverOperation first.. everything else (indirectly) depends on this
             _driverOperation = new DCPowerDriverOperation(this);
            _driverUtility = new DCPowerDriverUtility(this);
            _control = new DCPowerControl(this);
            _source = new DCPowerSource(this);
            _measurement = new DCPowerMeasurement(this);
            // The collection is built from the stored channel string and the count read above, so
            // both must be set first.
            _outputs = new DCPowerOutputCollection(this, _channelString, _numberOfChannels);
            _triggers = new DCPowerTriggers(this);
            _events = new DCPowerEvents(this);
            _calibration = new DCPowerCalibration(this);
            _advanced = new DCPowerAdvanced(this);
            _driverIdentity = new DCPowerDriverIdentity(this);
            // This is the object GetService returns for AdvancedPropertyAccessService. Raw
            // property reads and writes reach the session through it.
            _advancedPropertyAccessService = new AdvancedPropertyAccessService(new DCPowerAdvancedPropertyAccessServiceImpl(this));
            _errorInfoUtility = new DCPowerErrorInfoUtility(this);
        }
        
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="resourceName">Specifies the device to initialize.</param>
        /// <param name="idQuery">Specifies whether you want the ZalvaRen driver to perform an ID query.</param>
        /// <param name="resetDevice">Specifies whether you want to reset the device during the element initialization process.</param>
        /// <overloads>
        /// <para>Use this method to add an ZalvaRen session reference to the specified instrument. By default,</para>
        ///  <para class="props">type</para> <para>the method determines the type of devices in the virtual names.</para>
        /// </overloads>
        public ZalvaRen(String resourceName, bool idQuery, bool resetDevice)
        {
            // _impl must exist before InitializeAttributes runs, because that method reads Impl
            // and Properties.
            _impl = new DCPowerImpl(this, resourceName, idQuery, resetDevice);
            InitializeAttributes(ChannelStringDefaultValue,         // channelString
                RequestedLockTypeDefaultValue, // requestedLockType
                AccessKeyDefaultValue,         // accessKey
                null                           // optionString
                );
        }
        
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="resourceName">Specifies the device to initialize.</param>
        /// <param name="idQuery">Specifies whether you want the ZalvaRen driver to perform an ID query.</param>
        /// <param name="resetDevice">Specifies whether you want to reset the device during the element initialization process.</param>
        /// <param name="optionString">Specifies additional options for advanced initialization.</param>
        /// <overloads>
        /// <para>Use this method to add an ZalvaRen session reference to the specified instrument. By default,</para>
        ///  <para class="props">type</para> <para>the method determines the type of devices in the virtual names.</para>
        /// </overloads>
        public ZalvaRen(String resourceName, bool idQuery, bool resetDevice, String optionString)
        {
            _impl = new DCPowerImpl(this, resourceName, idQuery, resetDevice, optionString);
            InitializeAttributes(ChannelStringDefaultValue,         // channelString
                RequestedLockTypeDefaultValue, // requestedLockType
                AccessKeyDefaultValue,         // accessKey
                optionString       			    // optionString
                );
        }

        /// <summary>
        /// Initializes a new instance of the ZalvaRen class for server usage.
        /// </summary>
        /// <param name="resourceName">Specifies the device to initialize.</param>
        /// <param name="idQuery">Specifies whether you want the ZalvaRen driver to perform an ID query.</param>
        /// <param name="resetDevice">Specifies whether you want to reset the device during the element initialization process.</param>
        /// <param name="optionString">Specifies additional options for advanced initialization.</param>
        /// <param name="additionalOptions">previousOptionString</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        internal ZalvaRen(String resourceName, bool idQuery, bool resetDevice, String optionString, String additionalOptions)
        {
            // Passing true for isServerContext always creates DriverDebug and requests Monitor
            // privilege, whatever the option string holds.
            _impl = new DCPowerImpl(this, resourceName, idQuery, resetDevice, optionString, additionalOptions);
            InitializeAttributes(ChannelStringDefaultValue,         // channelString
                RequestedLockTypeDefaultValue, // requestedLockType
                AccessKeyDefaultValue,         // accessKey
                optionString,       			    // optionString
                true                           // isServerContext
                );
        }

        /// <summary>
        /// Initializes a new ZalvaRen object.
        /// </summary>
        /// <overloads>Returns a new ZalvaRen class object and initializes and configures a device.</overloads>
        /// <param name="resourceName"><para>Specifies the resource name of the device to initialize.</para></param>
        /// <param name="channelString"><para>Specifies the channel list to use for this ZalvaRen Session.</para> <para>For more information about channel lists, refer to the Channel Input Strings topic</para> <para class="props">in the DC Power Supply Help for the ZalvaRen API for .NET.</para></param>
        /// <param name="resetDevice"><para>Specifies whether to reset the instrument during the initialization process.</para></param>
        /// <returns><para>A reference to a new ZalvaRen session.</para></returns>
        public ZalvaRen(String resourceName, String channelString, bool resetDevice) : this(resourceName, channelString, resetDevice, OptionStringDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new ZalvaRen object.
        /// </summary>
        /// <param name="resourceName"><para>Specifies the resource name of the device to initialize.</para></param>
        /// <param name="channelString"><para>Specifies the channel list to use for this ZalvaRen Session.</para> <para>For more information about channel lists, refer to the Channel Input Strings topic </para><para class="props">in the DC Power Supply Help for the ZalvaRen API for .NET.</para></param>
        /// <param name="resetDevice"><para>Specifies whether to reset the instrument during the initialization process.</para></param>
        /// <param name="optionString"><para>Specifies additional options for advanced initialization.</para> <para>Finding a valid initialization option string is</para> <para class="props">described in Driver Options in the DC Power Supply Help for the ZalvaRen API for .NET.</para></param>
        /// <returns><para>A reference to a new ZalvaRen session.</para></returns>
        /// <overloads>Initializes a new ZalvaRen class and initializes and configures a device.</overloads>
        public ZalvaRen(String resourceName, String channelString, bool resetDevice, String optionString)
        {
            // A null channelString reaches the impl as an empty string. The field keeps the value
            // as given, so ChannelString can still be null.
            _impl = new DCPowerImpl(this, resourceName, channelString ?? string.Empty, resetDevice, optionString);
            InitializeAttributes(channelString,         // channelString
                RequestedLockTypeDefaultValue, // requestedLockType
                AccessKeyDefaultValue,         // accessKey
                optionString       			    // optionString
                );
        }

        /// <summary>
        /// Initializes a new ZalvaRen object. This method is used by Attaching Session Reference
        /// Version 1; the session will behave like regular sessions created with one of the public
        /// constructors.
        /// </summary>
        /// <param name="instrumentHandle">The handle that references the ZalvaRen session
        /// to the existing instrument.</param>
        /// <returns>A reference to a new ZalvaRen session.</returns>
        /// <overloads>Returns a new ZalvaRen class object for the specified instrument handle.</overloads>
        public ZalvaRen(IntPtr instrumentHandle)
        {
            // This attaches to an instrument that is already open. No resource name, reset or
            // option string is involved, and the default channel string and lock settings are
            // used.
            _impl = new DCPowerImpl(this, instrumentHandle);
            InitializeAttributes(ChannelStringDefaultValue,         // channelString
                RequestedLockTypeDefaultValue, // requestedLockType
                AccessKeyDefaultValue,         // accessKey
                null       			    // optionString
                );
        }

        /// <summary>
        /// Gets the Closed status of the session
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
        /// <summary>
        /// Gets the Ivi.Driver.IviCOMInterop.IIviDCPwrControl interface.
        /// </summary>
        public DCPowerControl Control
        {
            get
            {
                return _control;
            }
        }

        /// <summary>
        /// Gets the Ivi.Driver.IviCOMInterop.IIviDCPwrSource interface.
        /// </summary>
        public DCPowerSource Source
        {
            get
            {
                return _source;
            }
        }

        /// <summary>
        /// Gets the Ivi.Driver.IviCOMInterop.IIviDCPwrMeasurement interface.
        /// </summary>
        public DCPowerMeasurement Measurement
        {
            get
            {
                return _measurement;
            }
        }
        /// <summary>
        /// Gets the Ivi.Driver.IIviDCPwrOutputCollection interface. The string value specifies the default channel name
        /// epected by the client application.
        /// </summary>
        public DCPowerOutputCollection Outputs
        {
            get
            {
                return _outputs;
            }
        }


        /// <summary>
        /// Gets the Ivi.Driver.IviCOMInterop.IIviDCPwrTrigger interface.
        /// </summary>
        public DCPowerTriggers Triggers
        {
            get
            {
                return _triggers;
            }
        }
        
        public DCPowerEvents Events
        {
            get
            {
                return _events;
            }
        }


        /// <summary>
        /// Gets the Ivi.?.IviCOMInterop.IviDCPwrCalibration interface.
        /// </summary>
        public DCPowerCalibration Calibration
        {
            get
            {
                return _calibration;
            }
        }
	
        /// <summary>
        /// Gets the Ivi.?.IviCOMInterop.IviDCPwrAdvanced interface.
        /// </summary>
        public DCPowerAdvanced Advanced
        {
            get
            {
                return _advanced;
            }
        }
        /// <summary>
        /// This method performs the same function as the Dispose method.
        /// </summary>
         public void Close()
         {
             // Close and Dispose are interchangeable, and calling either more than once is
             // harmless.
             Dispose();
         }

		 /// <summary>
		 /// <para>Gets the instrument's handle.</para>
		 /// </summary>
		 /// <remarks>
		 /// <para>Use the handle only in LabVIEW code to call LabVIEW library functions that take a handle as an input.  The handle is not in a usable format in any other type of code and will cause the program to crash.</para>
		 /// </remarks>
		 /// <returns>
		 /// <para>System.IntPtr instrument handle </para>
		 /// </returns>
		public System.Runtime.InteropServices.SafeHandle GetInstrumentHandle()
		{
            // Disposal is checked only after the utility lock is taken. The check and the handle
            // read happen under the same lock.
            using (Utility.Lock())
            {
                ThrowIfDisposed();
                return _impl.InstrumentHandle;
            }
		}


        /// <summary>
        /// <para>Gets the instrument's handle.</para>
        /// </summary>
        /// <remarks>
        /// <para>Use the handle only in LabVIEW code to call LabVIEW library functions that take a handle as an input.  The handle is not in a usable format in any other type of code and will cause the program to crash.</para>
        /// <para>This method has been made obsolete.</para>
        /// </remarks>
        /// <returns>
        /// <para>System.IntPtr instrument handle </para>
        /// </returns>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen.GetInstrumentHandle method instead (e.g., session.GetInstrumentHandle()).")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IntPtr DangerousGetInstrumentHandle()
        {
            // Pending configuration is committed before the raw pointer is handed out, so code
            // using the pointer sees the committed state. DangerousGetHandle does not add a
            // reference to the SafeHandle, so the pointer is valid only while the session stays
            // open.
            Control.Commit();

            return this.Impl.InstrumentHandle.DangerousGetHandle();
        }

		/// <summary>
        /// <para>Performs application-defined tasks associated with freeing, releasing, or</para> <para>resetting unmanaged resources.</para>
		/// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

         /// <summary>
         /// Gets the ErrorInfoUtility property.
         /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DCPowerErrorInfoUtility ErrorInfoUtility
		{
            get
            {
                return _errorInfoUtility;
            }
		}

        /// <summary>
        /// <para>Performs application-defined tasks associated with</para> <para>freeing, releasing, or resetting unmanaged resources.</para>
        /// </summary>
        /// <param name="disposing"><para class="code">true</para><para> if the method was called from IDispose.</para><para></para><para class="code">false</para> <para>if the method was called from a finalizer.</para></param>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                lock (DCPowerSynchronizationObject)
                {
                    if (disposing)
                    {
                        if (_impl != null) { _impl.Dispose(); }
                        if (_iviLockManager != null) { _iviLockManager.Dispose(); }
                        if (_driverOperation != null) { _driverOperation.Dispose(); }
                        if (_measurement != null)
                        {
                            _measurement.Dispose();
                        }
        		    }
                    // The flag is set last, inside the lock. After this, Impl, DriverDebug and
                    // GetInstrumentHandle throw, but the section properties still return their
                    // objects.
                    _isDisposed = true;
                }
            }
        }

        #region IIviDCPwr members

        Ivi.DCPwr.IIviDCPwrOutputCollection Ivi.DCPwr.IIviDCPwr.Outputs 
        {
            [SecuritySafeCritical]
            get 
            {
                return this.Outputs; 
            }
        }

        Ivi.DCPwr.IIviDCPwrTrigger Ivi.DCPwr.IIviDCPwr.Trigger
        {
            [SecuritySafeCritical]
            get
            {
                // This always throws. Through the IVI interface the trigger group is reported as
                // unsupported. The class-specific Triggers property is separate and does not
                // throw.
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
        }

        #endregion

        #region IIviDriver members
        
        Ivi.Driver.IIviDriverOperation Ivi.Driver.IIviDriver.DriverOperation
        {
            [SecuritySafeCritical] 
            get 
            {
                return this.DriverOperation;
            }
        }

        Ivi.Driver.IIviDriverIdentity Ivi.Driver.IIviDriver.Identity
        {
            [SecuritySafeCritical] 
            get 
            { 
                return this.Identity; 
            }
        }

        Ivi.Driver.IIviDriverUtility Ivi.Driver.IIviDriver.Utility
        {
            [SecuritySafeCritical] 
            get 
            {
                return this.Utility;
            }
        }

        [SecuritySafeCritical] 
        void Ivi.Driver.IIviDriver.Close()
        {
            this.Close();
        }

        #endregion

        internal DCPowerDriverOperation SpecificDriverOperation
        {
            get
            {
                return _driverOperation;
            }
        }

        // This method is for pulling off extension interfaces from this class
        [SecuritySafeCritical]
        public object GetService(System.Type serviceType)
        {
            // This returns this session for IIviDriver, IIviDCPwr and ZalvaRen, and the shared
            // access service for AdvancedPropertyAccessService. Any other type gives null, as
            // IServiceProvider expects.
            if (serviceType == typeof(AdvancedPropertyAccessService))
            {
                return _advancedPropertyAccessService;
            }
            else if (serviceType == typeof(Ivi.Driver.IIviDriver))
            {
                return this;
            }
            else if (serviceType == typeof(Ivi.DCPwr.IIviDCPwr))
            {
                return this;
            }
            else if (serviceType == typeof(ZalvaRen))
            {
                return this;
            }
            return null;
        }

	    /// <summary>
        /// Gets the Ivi.Driver.IIviDriverOperation.
        /// </summary>
        public DCPowerDriverOperation DriverOperation
        {
            get
            {
                return _driverOperation;
            }
        }

        /// <summary>
        /// Gets the Ivi.Driver.IIviDriverIdentity.
        /// </summary>
        public DCPowerDriverIdentity Identity
        {
            get
            {
                return _driverIdentity;
            }
        }

        /// <summary>
        /// Gets the Ivi.Driver.IIviDriverUtility.
        /// </summary>
        public DCPowerDriverUtility Utility
        {
            get 
            {
                return _driverUtility;
            }
        }
        /// <summary>
        /// Configures signalSource to be a source pulse trigger onoutputTerminal.
        /// </summary>
        public void ExportSignal(DCPowerSignalSource signalSource, string outputTerminal)
        {
            using (Utility.Lock())
            {
                ThrowIfDisposed();
                // The empty channel string applies the export to the session, not to one channel.
                Impl.ExportSignal(signalSource, "", outputTerminal);
            }
        }
    
    }
#endregion
}
namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// The implementation of AdvancedPropertyAccessService interface.
    /// </summary>
    internal class DCPowerAdvancedPropertyAccessServiceImpl : NationalInstruments.Restricted.AdvancedPropertyAccessServiceImplBase
    {
        private ZalvaRen _session;

        internal DCPowerAdvancedPropertyAccessServiceImpl(ZalvaRen session)
        {
            _session = session;
        }

        #region IAdvancedPropertyAccess Members
        
        [SecurityCritical]
        public override string GetAttributeString(System.Int64 attributeIdentifier, string repeatedCapability)
        {
            // The 64-bit identifier is narrowed to Int32 before it becomes a property id. In an
            // unchecked context, only the low 32 bits of a larger value survive. Every accessor
            // below uses the same cast.
            return _session.Properties.GetString((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override double GetAttributeDouble(System.Int64 attributeIdentifier, string repeatedCapability)
        {
            return _session.Properties.GetDouble((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override int GetAttributeInt32(System.Int64 attributeIdentifier, string repeatedCapability)
        {
            return _session.Properties.GetInt32((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability);
        }
        
        [SecurityCritical]
        public override bool GetAttributeBoolean(System.Int64 attributeIdentifier, string repeatedCapability)
        {
            return _session.Properties.GetBoolean((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override System.IntPtr GetAttributeSession(System.Int64 attributeIdentifier, string repeatedCapability)
        {
            // The value is widened to Int64 so the IntPtr(long) constructor is used. In a 32-bit
            // process that constructor throws OverflowException for values outside the Int32
            // range.
            return new System.IntPtr((Int64)_session.Properties.GetSession((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability));
        }

        [SecurityCritical]
        public override void SetAttributeString(System.Int64 attributeIdentifier, string repeatedCapability, string value)
        {
            _session.Properties.SetString((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeDouble(System.Int64 attributeIdentifier, string repeatedCapability, double value)
        {
            _session.Properties.SetDouble((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeBoolean(System.Int64 attributeIdentifier, string repeatedCapability, bool value)
        {
            _session.Properties.SetBoolean((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeSession(System.Int64 attributeIdentifier, string repeatedCapability, System.IntPtr value)
        {
            _session.Properties.SetSession((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability, value);
        }
        
        [SecurityCritical]
        public override void SetAttributeInt32(System.Int64 attributeIdentifier, string repeatedCapability, int value)
        {
            _session.Properties.SetInt32((DCPowerPropertyId)(Int32)attributeIdentifier, repeatedCapability, value);
        }

        #endregion
    }
}
