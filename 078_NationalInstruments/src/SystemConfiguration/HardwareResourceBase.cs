/*
 * Wraps a native resource handle and its session handle, and turns them into typed property reads
 * and writes, firmware-free commit, and disposal. Each instance helper first checks that the
 * object is neither disposed nor holding an invalid handle, then calls the native library and
 * passes the returned status to ExceptionBuilder.CheckErrorAndThrow. Setters mark the resource
 * dirty when the native call reports a non-negative status, and SaveChanges commits pending
 * changes and clears that flag only after its status check passes. Dispose closes the handle under
 * a shared global lock, after which the instance helpers throw through
 * ExceptionBuilder.ObjectDisposed.
 */
using System;
using System.Text;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represent a P-XI, PCI, SCXI, SCC, RT, or Plug and Play device, or a bus extender.
    /// </summary>
    /// <remarks>
    /// <para>Use a <see cref="HardwareResourceBase"/> to configure the virtual or physical device it represents.
    /// If you do not dispose of this <see cref="HardwareResourceBase"/> object, you risk memory leaks.</para>
    /// </remarks>
    public abstract class HardwareResourceBase : IDisposable
    {
        /// <summary>
        /// Status code fed to the normal error path when the handle is invalid, so an invalid
        /// handle is reported the same way as a failed native call's status.
        /// </summary>
        private const int InvalidResourceError = -2147220616;

        /// <summary>
        /// Session the resource belongs to; passed to the error builder so failures are reported
        /// against this session.
        /// </summary>
        private SessionHandle _sessionHandle;
        /// <summary>
        /// Native resource handle; set to null by Dispose(true), so code must test _isDisposed
        /// before touching it.
        /// </summary>
        private ResourceHandle _handle;
        private bool _isDisposed;
        /// <summary>
        /// Becomes true after any setter whose native call succeeds, and is reset only by a
        /// successful SaveChanges; it is internal, so other classes in the assembly can read or
        /// change it.
        /// </summary>
        internal bool _isResourceDirty;

        internal SessionHandle SessionHandle
        {
            get { return _sessionHandle; }
        }

        internal ResourceHandle Handle
        {
            get { return _handle; }
        }

        internal HardwareResourceBase(SessionHandle sessionHandle, ResourceHandle handle)
        {
            _sessionHandle = sessionHandle;
            _handle = handle;
        }

        /// <summary>
        /// Static and works on a raw handle, so it skips the disposed and validity checks used by
        /// the instance helpers. It reads the service count, then scans the indexed service types
        /// and returns true at the first match.
        /// </summary>
        internal static bool HasService(ResourceHandle resource, ServiceType service)
        {
            int numServices;
            int error = NativeMethods.NISysCfgGetResourceProperty(resource, NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfServices, out numServices);

            int serviceType;
            // The loop runs only while every status so far is non-negative; if the count read
            // fails, no index is read and the method returns false.
            for (int i = 0; error >= 0 && i < numServices; i++)
            {
                error = NativeMethods.NISysCfgGetResourceIndexedProperty(resource, NISysCfgResourcePropertyU32Indexed.NISysCfgResourcePropertyServiceType, i, out serviceType);
                if (serviceType == (int)service)
                {
                    return true;
                }
            }

            return false;
        }

        #region Universal Properties

        /// <summary>Indicates the unique hardware (MAC) address of the resource if applicable.</summary>
        public virtual string MacAddress
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyMACAddress); }
        }

        /// <summary>Indicates the IPv4 address of the resource if applicable.</summary>
        public virtual string TcpIpv4Address
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyTCPIPAddress); }
        }

        /// <summary>Specifies a user-defined nickname for the instrument.</summary>
        /// <exception cref="SystemConfigurationException">Thrown if the resource object requested is no longer valid.
        ///   Typically this indicates that hardware is no longer present or available.</exception>
        public string UserAlias
        {
            // Reads the alias through the indexed string getter at index 0 by casting the plain
            // string property identifier to the indexed kind.
            get { return GetStringProperty((NISysCfgResourcePropertyStringIndexed)NISysCfgResourcePropertyString.NISysCfgResourcePropertyUserAlias, 0); }
        }

        /// <summary>Specifies the type of bus the device is connected to.</summary>
        public BusType ConnectsToBusType
        {
            // The native integer is cast straight to BusType without checking that it names a
            // defined member.
            get { return (BusType)GetIntegerProperty(NISysCfgResourcePropertyI32.NISysCfgResourcePropertyConnectsToBusType); }
        }

        /// <summary>Specifies the unique name for the bus link the device is connected to.</summary>
        public string ConnectsToLinkName
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyConnectsToLinkName); }
        }

        /// <summary>Indicates the number of expert information objects registered by the device driver.</summary>
        internal int NumberOfExperts
        {
            // Unlike NumberOfServices this has no default, so a failed read raises the error
            // instead of returning zero.
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfExperts); }
        }

        /// <summary>Indicates the number of services the device driver supports.</summary>
        internal int NumberOfServices
        {
            // Falls back to 0 when the read raises SystemConfigurationException, which makes
            // Services return an empty array rather than throw.
            get { return GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfServices, 0); }
        }
       
        /// <summary>Returns the collection of <see cref="ExpertResourceInfo"/> objects for the resource.</summary>
        public ExpertResourceInfoCollection Experts
        {
            // A new collection is built on each access and holds a reference to this resource.
            get { return new ExpertResourceInfoCollection(this); }
        }

        /// <summary>Returns an list of all <see cref="ServiceType"/> enumerations for the resource.</summary>
        public ServiceType[] Services
        {
            get 
            {
                // Count is read once; each element is then fetched by its own indexed native call,
                // and any failing element call throws, so no partial array is returned.
                int numServices = NumberOfServices;
                ServiceType[] services = new ServiceType[numServices];

                for (int i = 0; i < numServices; i++)
                {
                    services[i] = (ServiceType)GetIntegerProperty(NISysCfgResourcePropertyU32Indexed.NISysCfgResourcePropertyServiceType, i);
                }

                return services;
            }
        }

        #endregion

        #region Encapsulation Helpers
        /// <summary>
        /// Throw an exception if the object isn't safe to use.
        /// </summary>
        protected void ThrowExceptionIfResourceInvalid()
        {
            // The disposed check must come first, because Dispose(true) sets _handle to null and
            // the IsInvalid test below would then fail with a null reference.
            if (_isDisposed)
            {
                throw ExceptionBuilder.ObjectDisposed(this);
            }

            if (_handle.IsInvalid)
            {
                ExceptionBuilder.CheckErrorAndThrow(InvalidResourceError, _sessionHandle);
            }
        }

        /// <summary>
        /// Only SystemConfigurationException is turned into the default; any other exception type,
        /// including one raised by the validity check, passes through.
        /// </summary>
        internal int GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32 property, int defaultValue)
        {
            try
            {
                return GetIntegerProperty(property);
            }
            catch (SystemConfigurationException)
            {
                return defaultValue;
            }
        }

        internal int GetIntegerProperty(NISysCfgResourcePropertyU32 property)
        {
            ThrowExceptionIfResourceInvalid();

            int value;
            int error = NativeMethods.NISysCfgGetResourceProperty(_handle, property, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        internal string GetStringProperty(NISysCfgResourcePropertyString property)
        {
            ThrowExceptionIfResourceInvalid();

            // A buffer with capacity 1024 is handed to the native call, which writes the string
            // into it; ToString returns what was written.
            var value = new StringBuilder(1024);
            int error = NativeMethods.NISysCfgGetResourceProperty(_handle, property, value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value.ToString();
        }

        internal bool GetBoolProperty(NISysCfgResourcePropertyBoolean property)
        {
            ThrowExceptionIfResourceInvalid();

            bool value;
            int error = NativeMethods.NISysCfgGetResourceProperty(_handle, property, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        internal double GetDoubleProperty(NISysCfgResourcePropertyF64 property)
        {
            ThrowExceptionIfResourceInvalid();

            double value;
            int error = NativeMethods.NISysCfgGetResourceProperty(_handle, property, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        /// <summary>
        /// The native timestamp comes back as a CviTime struct and is converted with the session
        /// handle to a DateTime.
        /// </summary>
        internal DateTime GetTimeProperty(NISysCfgResourcePropertyTimestamp property)
        {
            ThrowExceptionIfResourceInvalid();

            CviTime cviTime;
            int error = NativeMethods.NISysCfgGetResourceProperty(_handle, property, out cviTime);
            ExceptionBuilder.CheckErrorAndThrow(error);

            return SysCfgUtil.ConvertToDateTime(_sessionHandle, cviTime);
        }
        
        /// <summary>
        /// Gets the value of a resource's optional property.
        /// </summary>
        /// <param name="property">The <see cref="ResourceProperty"/> to get.</param>
        /// <returns>The value of the specified property.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public object GetPropertyValue(ResourceProperty property)
        {
            // Dispatches to the ResourceProperty object, which chooses the typed getter;
            // EditorBrowsableState.Never hides this method from code completion.
            return property.GetValue(this);
        }
        
        /// <summary>
        /// Indexed variant of the string read, with the same 1024-capacity buffer; the index is
        /// passed to the native call unchecked.
        /// </summary>
        internal string GetStringProperty(NISysCfgResourcePropertyStringIndexed property, int index)
        {
            ThrowExceptionIfResourceInvalid();

            var value = new StringBuilder(1024);
            int error = NativeMethods.NISysCfgGetResourceIndexedProperty(_handle, property, index, value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value.ToString();
        }

        /// <summary>
        /// The index is not range-checked here; callers such as the LED and service readers bound
        /// it by the matching count property.
        /// </summary>
        internal int GetIntegerProperty(NISysCfgResourcePropertyU32Indexed property, int index)
        {
            ThrowExceptionIfResourceInvalid();

            int value;
            int error = NativeMethods.NISysCfgGetResourceIndexedProperty(_handle, property, index, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        internal bool GetBoolProperty(NISysCfgResourcePropertyBooleanIndexed property, int index)
        {
            ThrowExceptionIfResourceInvalid();

            bool value;
            int error = NativeMethods.NISysCfgGetResourceIndexedProperty(_handle, property, index, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        internal double GetDoubleProperty(NISysCfgResourcePropertyF64Indexed property, int index)
        {
            ThrowExceptionIfResourceInvalid();

            double value;
            int error = NativeMethods.NISysCfgGetResourceIndexedProperty(_handle, property, index, out value);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle);

            return value;
        }

        #region Setters

        internal void SetProperty(NISysCfgResourcePropertyU32 property, int value) 
        {
            ThrowExceptionIfResourceInvalid();

            // The value is sent together with a PropertyType tag so the native side knows how to
            // interpret it.
            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.Int, value);
            // OR-ing keeps an earlier pending change marked, and a failed call leaves the flag as
            // it was rather than clearing it.
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        internal void SetProperty(NISysCfgResourcePropertyU32 property, uint value)
        {
            ThrowExceptionIfResourceInvalid();

            // Same as the int overload but tagged as an unsigned value, which the enum setters in
            // derived classes use after Convert.ToUInt32.
            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.UInt, value);
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        internal void SetProperty(NISysCfgResourcePropertyString property, string value)
        {
            ThrowExceptionIfResourceInvalid();

            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.String, value);
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        internal void SetProperty(NISysCfgResourcePropertyBoolean property, bool value) 
        {
            ThrowExceptionIfResourceInvalid();

            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.Bool, value);
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        internal void SetProperty(NISysCfgResourcePropertyF64 property, double value)
        {
            ThrowExceptionIfResourceInvalid();

            // The double is sent as its 64-bit IEEE bit pattern packed into a long; for example
            // 1.0 becomes 0x3FF0000000000000 and the Double tag tells the native side to read it
            // back as a double.
            long longValue = BitConverter.DoubleToInt64Bits(value);
            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.Double, longValue);
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        internal void SetProperty(NISysCfgResourcePropertyTimestamp property, DateTime value)
        {
            ThrowExceptionIfResourceInvalid();

            // The DateTime is converted to a CviTime struct, which is passed by reference to the
            // native call.
            CviTime cviTime = SysCfgUtil.ConvertToCviTime(value);
            int error = NativeMethods.NISysCfgSetResourcePropertyWithType(_handle, property, PropertyType.Timestamp, ref cviTime);
            _isResourceDirty |= (error >= 0);
            ExceptionBuilder.CheckErrorAndThrow(error);
        }

        /// <summary>
        /// Sets the value of a resource's optional property.
        /// </summary>
        /// <param name="property">The <see cref="ResourceProperty"/> to set.</param>
        /// <param name="value">The value to set to the specified property.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SetPropertyValue(ResourceProperty property, object value)
        {
            // Dispatches to the ResourceProperty object, which chooses the typed setter and so
            // also updates the dirty flag.
            property.SetValue(this, value);
        }

        #endregion

        #region Commit

        /// <summary>Commits changes made to resource properties.</summary>
        /// <param name="requiresRestart">Indicates whether a reboot is required to apply changes.</param>
        public void SaveChanges(out bool requiresRestart)
        {
            String detailedResult;
            // Discards the detailed result string; the restart flag still comes from the full
            // overload.
            SaveChanges(out requiresRestart, out detailedResult);
        }

        /// <summary>Commits changes made to the resource properties.</summary>
        /// <param name="requiresRestart">Indicates whether a reboot is required to apply changes.</param>
        /// <param name="detailedResult">Reports detailed result information, if available.</param>
        public virtual void SaveChanges(out bool requiresRestart, out String detailedResult)
        {
            ThrowExceptionIfResourceInvalid();

            // The native string is marshaled and freed before the status check, so it is released
            // even when the commit fails, and the text is handed to the error builder as extra
            // detail.
            IntPtr detailedResultPointer = IntPtr.Zero;
            int error = NativeMethods.NISysCfgSaveResourceChanges(_handle, out requiresRestart, out detailedResultPointer);
            detailedResult = SysCfgUtil.MarshalStringAndFree(detailedResultPointer);
            ExceptionBuilder.CheckErrorAndThrow(error, _sessionHandle, detailedResult);

            // Cleared only after the status check, so a failed commit leaves the resource marked
            // as having pending changes.
            _isResourceDirty = false;
        }

        #endregion

        /// <summary>
        /// Disposes the <see cref="HardwareResourceBase"/> instance.
        ///</summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the handle, so the runtime is told not to run a
            // finalizer for this object.
            GC.SuppressFinalize(this);
        }

        internal virtual void Dispose(bool disposing)
        {
            // Disposal is serialized on a lock shared across the library; the _isDisposed test
            // inside it makes a second Dispose call a no-op.
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (_isDisposed)
                    return;

                if (_handle != null)
                {
                    // The handle is closed on every first disposal, but only disposed and dropped
                    // when called with disposing true.
                    _handle.Close();
                    if (disposing)
                    {
                        _handle.Dispose();
                        _handle = null;
                    }
                }
                // Set last, inside the lock, so later calls to ThrowExceptionIfResourceInvalid
                // report the object as disposed instead of reaching the null handle.
                _isDisposed = true;
            }
        }

        #endregion
    }
}
