namespace NationalInstruments.SystemConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Text;
    using NationalInstruments.Restricted.SystemConfiguration;

    /// <summary>
    /// Provides a managed interface to the near imaging engine.
    /// </summary>
    public sealed class SystemConfiguration : IDisposable
    {
        /// <summary>
        /// Timeouts are in milliseconds: 4000 is 4 seconds for connecting.
        /// </summary>
        private static int DefaultInitializeTimeout = 4000;
        /// <summary>
        /// 300000 milliseconds is 5 minutes, the default for a format.
        /// </summary>
        private static int DefaultFormatTimeout = 300000;
        /// <summary>
        /// A non-failing native code that means the target is offline. It is compared exactly in
        /// the isOffline constructor.
        /// </summary>
        private static int TargetOfflineWarning = 263168;

        private int _remoteTimeout;
        private SessionHandle _sessionHandle;
        private bool _isDisposed;
        private SoftwareFeedManager _softwareFeedManager;

        /// <summary>
        /// Initializes and returns a <see cref="SystemConfiguration"/> object for use with the near imaging engine.
        /// </summary>
        /// <param name="targetName">Name of the remote target</param>
        public SystemConfiguration(string targetName) :
            this(targetName, null, null, DefaultInitializeTimeout, true)
        {
        }

        /// <summary>
        /// Initializes and returns a <see cref="SystemConfiguration"/> object for use with the near imaging engine.
        /// </summary>
        /// <param name="targetName">Name of the remote target.</param>
        /// <param name="userName">Remote user name.</param>
        /// <param name="password">Remote user password.</param>
        public SystemConfiguration(string targetName, string userName, string password) :
            this(targetName, userName, password, DefaultInitializeTimeout, true)
        {
        }

        /// <summary>
        /// Initializes and returns a <see cref="SystemConfiguration"/> object for use with the near imaging engine.
        /// </summary>
        public SystemConfiguration(
            string targetName,
            string userName,
            string password,
            int connectTimeout,
            bool forcePropertyRefresh)
        {
            // The initialization result is discarded here, so these constructors cannot report an
            // offline target. Use the overload with isOffline for that.
            InitializeSession(targetName, userName, password, connectTimeout, forcePropertyRefresh, Language.Default);
        }

        /// <summary>
        /// Initializes a System Configuration session with the target.
        /// </summary>
        /// <param name="targetName">The target device for this session.</param>
        /// <param name="userName">User name, optional.</param>
        /// <param name="password">Password, if needed.</param>
        /// <param name="connectTimeout">Timeout value (milliseconds) for the remote session creation.</param>
        /// <param name="forcePropertyRefresh">If true forces the cache of properties
        /// for the NI-Sysconfig session to refresh. Set to false if the cache is known to be up to date from a
        /// previous session to the target and you want to save a trip across the network.</param>
        /// <param name="language">UI language.</param>
        /// <param name="isOffline">Set to true if target is offline.</param>
        public SystemConfiguration(
            string targetName,
            string userName,
            string password,
            int connectTimeout,
            bool forcePropertyRefresh,
            Language language,
            out bool isOffline)
        {
            int result = InitializeSession(targetName, userName, password, connectTimeout, forcePropertyRefresh, language);
            // isOffline is true only when the native result is exactly TargetOfflineWarning. Any
            // other non-failing result leaves it false, so callers can tell an offline target
            // apart from a normal connection.
            isOffline = result == TargetOfflineWarning;
        }

        private int InitializeSession(
            string targetName,
            string userName,
            string password,
            int connectTimeout,
            bool forcePropertyRefresh,
            Language language)
        {
            int result = NativeMethods.NISysCfgInitializeSession(
                targetName,
                userName,
                password,
                language,
                forcePropertyRefresh,
                unchecked((uint)connectTimeout),
                IntPtr.Zero,
                out _sessionHandle);
            // Failures throw here, so a constructor either completes with a session handle or
            // throws.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return result;
        }

        internal SessionHandle SessionHandle
        {
            get
            {
                return _sessionHandle;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static explicit operator IntPtr(SystemConfiguration instance)
        {
            // The raw session handle is returned without transferring ownership. It becomes
            // invalid once this object is disposed.
            return instance._sessionHandle.DangerousGetHandle();
        }

        internal bool IsSessionDirty
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the system resource, from which you can get other characteristics
        /// of the system such as systemtype, operating system and software configuration.
        /// </summary>
        /// <returns>The system resource of this session.</returns>
        public SystemResource GetSystemResource()
        {
            IntPtr temphandle;
            int result = NativeMethods.NISysCfgGetSystemProperty(
                _sessionHandle,
                SystemProperties.SystemResourceHandle,
                out temphandle);

            // A failed lookup throws. A non-negative result wraps the returned handle.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            if (result >= 0)
            {
                return new SystemResource(this, new ResourceHandle(temphandle));
            }
            else
            {
                return new SystemResource(this, new ResourceHandle(IntPtr.Zero));
            }
        }

        /// <summary>
        /// Gets or sets the repository location.
        /// </summary>
        public string RepositoryLocation
        {
            get
            {
                return GetStringProperty(SystemProperties.RepositoryLocation);
            }

            set
            {
                SetProperty(SystemProperties.RepositoryLocation, value, false);
            }
        }

        /// <summary>
        /// Gets and sets the remote timeout for all communications on this session.
        /// </summary>
        public int RemoteTimeout
        {
            get
            {
                // This returns the last value set through this property, not a value read from the
                // session. It is 0 until the property is first set, even though the session was
                // opened with a connect timeout.
                return _remoteTimeout;
            }

            set
            {
                // The native timeout is set first. If it throws, _remoteTimeout keeps its previous
                // value, so the getter never reports a timeout the session did not accept.
                SetRemoteTimeout(value);
                _remoteTimeout = value;
            }
        }

        /// <summary>
        /// Gets a <see cref="SoftwareFeedManager"/> object that you can use to manage the
        /// software feed configuration on the target system.
        /// </summary>
        public SoftwareFeedManager SoftwareFeedManager
        {
            get
            {
                ThrowExceptionIfDisposed();
                // The manager is created once, on first access, and reused afterwards. The lazy
                // creation takes no lock.
                if (_softwareFeedManager == null)
                {
                    _softwareFeedManager = new SoftwareFeedManager(this);
                }

                return _softwareFeedManager;
            }
        }

        internal int GetIntegerProperty(SystemProperties property)
        {
            ThrowExceptionIfDisposed();

            int value;
            int result = NativeMethods.NISysCfgGetSystemProperty(_sessionHandle, property, out value);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return value;
        }

        internal void SetProperty(SystemProperties property, int value, bool markDirty = true)
        {
            ThrowExceptionIfDisposed();
            int result = NativeMethods.NISysCfgSetSystemProperty(_sessionHandle, property, value);
            // The dirty flag is sticky: once true, later calls never clear it. It is raised only
            // when markDirty is set and the native result is non-negative, so a failed set never
            // marks the session dirty. It is updated before the error check, so a call that both
            // succeeds and throws cannot be missed.
            IsSessionDirty = IsSessionDirty || (markDirty && result >= 0);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        internal string GetStringProperty(SystemProperties property)
        {
            ThrowExceptionIfDisposed();

            // Text properties are read through a fixed 1024-character buffer.
            StringBuilder value = new StringBuilder(1024);
            int result = NativeMethods.NISysCfgGetSystemProperty(_sessionHandle, property, value);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return value.ToString();
        }

        internal void SetProperty(SystemProperties property, string value, bool markDirty = true)
        {
            ThrowExceptionIfDisposed();
            int result = NativeMethods.NISysCfgSetSystemProperty(_sessionHandle, property, value);
            // Same sticky dirty rule as the integer overload. RepositoryLocation passes markDirty
            // false, so changing the repository never marks the session dirty.
            IsSessionDirty = IsSessionDirty || (markDirty && result >= 0);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        internal bool GetBoolProperty(SystemProperties property)
        {
            ThrowExceptionIfDisposed();

            bool value;
            int result = NativeMethods.NISysCfgGetSystemProperty(_sessionHandle, property, out value);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return value;
        }

        internal void SetProperty(SystemProperties property, bool value, bool markDirty = true)
        {
            ThrowExceptionIfDisposed();
            int result = NativeMethods.NISysCfgSetSystemProperty(_sessionHandle, property, value);
            // Same sticky dirty rule as the other SetProperty overloads.
            IsSessionDirty = IsSessionDirty || (markDirty && result >= 0);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        internal double GetDoubleProperty(SystemProperties property)
        {
            ThrowExceptionIfDisposed();

            double value;
            int result = NativeMethods.NISysCfgGetSystemProperty(_sessionHandle, property, out value);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return value;
        }

        /// <summary>
        /// Retrieves the expert information in a collection.
        /// </summary>
        public ExpertInfoCollection GetExperts()
        {
            return GetExperts(null);
        }

        /// <summary>
        /// Gets the experts with the specified names
        /// </summary>
        /// <param name="expertNames">Names of the experts separated by semi-colons.</param>
        public ExpertInfoCollection GetExperts(string expertNames)
        {
            ThrowExceptionIfDisposed();

            EnumerationExpertHandle enumerator;
            int result = NativeMethods.NISysCfgGetSystemExperts(SessionHandle, expertNames, out enumerator);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            // The collection is built from the enumerator before the enumerator is closed, so it
            // must take everything it needs during construction.
            ExpertInfoCollection collection = new ExpertInfoCollection(_sessionHandle, enumerator);
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                // The null check covers an enumerator that the native call never assigned.
                if (enumerator != null)
                {
                    enumerator.Close();
                }
            }

            return collection;
        }

        private void SetRemoteTimeout(int remoteTimeout)
        {
            ThrowExceptionIfDisposed();

            int result = NativeMethods.NISysCfgSetRemoteTimeout(_sessionHandle, remoteTimeout);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        /// <summary>
        /// Finds systems and returns them in strings.
        /// </summary>
        /// <param name="format">The system name format to return.</param>
        /// <param name="timeout">A timeout parameter for the query, in milliseconds.</param>
        public static string[] FindSystems(SystemNameFormat format, int timeout)
        {
            return FindSystems(format, timeout, null, true, IncludeCachedResults.All, false);
        }

        /// <summary>
        /// Finds systems and returns them in strings, restricted to a device class if desired.
        /// </summary>
        /// <param name="format">The system name format to return.</param>
        /// <param name="timeout">A timeout parameter for the query, in milliseconds.</param>
        /// <param name="deviceClass">The device class to find, or NULL for all device classes.</param>
        /// <param name="detectOnlineSystems">If true, will query systems on the network to retrieve real-time info.</param>
        /// <param name="cacheMode">If true, included cache information in the returned results.</param>
        /// <param name="onlyInstallableSystems">If true, returns only those systems that are supposed to support software installation.</param>
        public static string[] FindSystems(SystemNameFormat format, int timeout, string deviceClass, bool detectOnlineSystems, IncludeCachedResults cacheMode, bool onlyInstallableSystems)
        {
            SystemEnumeratorHandle systemEnumeratorHandle;
            ExceptionBuilder.CheckErrorAndThrow(
                NativeMethods.NISysCfgFindSystems(
                new SessionHandle(IntPtr.Zero),
                deviceClass,
                detectOnlineSystems,
                cacheMode,
                format,
                (uint)timeout,
                onlyInstallableSystems,
                out systemEnumeratorHandle));

            int result = 0;
            List<string> systemNames = new List<string>();
            StringBuilder currentSystemName;
            // The loop continues only while the native call returns 0. Each 0 means one more name
            // was written into the buffer. The first non-zero code ends enumeration and is kept in
            // result.
            while (result == 0)
            {
                // A fresh 1024-character buffer is used per system, so no text carries over from a
                // longer previous name.
                currentSystemName = new StringBuilder(1024);
                result = NativeMethods.NISysCfgNextSystemInfo(systemEnumeratorHandle, currentSystemName);
                if (result == 0)
                {
                    systemNames.Add(currentSystemName.ToString());
                }
            }

            // The enumerator is closed before the final error check, so it is released whether or
            // not the terminating code throws. Closing runs under the global lock shared with the
            // other handle-closing paths.
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (systemEnumeratorHandle != null)
                {
                    systemEnumeratorHandle.Close();
                }
            }

            // The code checked here is the one that ended the loop, not the one from FindSystems.
            // Names already collected are lost if this throws.
            ExceptionBuilder.CheckErrorAndThrow(result);
            return systemNames.ToArray();
        }

        /// <summary>
        /// Gets resources that match filter criteria. All NI resources are inculded unless expert names are specified in a semi-colon delimitted string.
        /// </summary>
        /// <returns>A collection of resources that match the filter.</returns>
        public ResourceCollection FindHardware()
        {
            // The parameterless overload passes an empty expert string, while FindHardware(Filter)
            // passes null. The two are not the same argument to the native call.
            return FindHardware(null, @"");
        }

        /// <summary>
        /// Gets resources that match filter criteria. All NI resources are inculded unless expert names are specified in a semi-colon delimitted string.
        /// </summary>
        /// <param name="filter">The filter to apply. This may be left null to disable filtering.</param>
        /// <returns>A collection of resources that match the filter.</returns>
        public ResourceCollection FindHardware(Filter filter)
        {
            return FindHardware(filter, null);
        }

        /// <summary>
        /// Gets resources that match filter criteria. All NI resources are inculded unless expert names are specified in a semi-colon delimitted string.
        /// </summary>
        /// <param name="filter">The filter to apply. This may be left null to disable filtering.</param>
        /// <param name="expertNames">A semi-colon delimited string of experts names to search within. This may be left null to disable resource-type filtering.</param>
        /// <returns>A collection of resources that match the filter.</returns>
        public ResourceCollection FindHardware(Filter filter, string expertNames)
        {
            ThrowExceptionIfDisposed();

            ResourceEnumerationHandle enumHandle;
            int result = NativeMethods.NISysCfgFindHardware(
                SessionHandle,
                (filter == null) ? FilterMode.MatchValuesAny : filter.Mode,
                (filter == null) ? new FilterHandle(IntPtr.Zero) : filter.Handle,
                expertNames,
                out enumHandle);
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);

            // The collection takes the enumeration handle and keeps this session, so it depends on
            // the session staying undisposed while it is used.
            return new ResourceCollection(this, enumHandle);
        }

        /// <summary>
        /// Formats the device.
        /// </summary>
        /// <param name="forceSafeMode">Forces the device into safe mode after a format.</param>
        /// <param name="networkSettings">New network settings to apply on the device after a format has completed.</param>
        public void Format(bool forceSafeMode, NetworkInterfaceSettings networkSettings)
        {
            // The default format uses the default file system and the 5-minute timeout, and
            // restarts after formatting.
            Format(forceSafeMode, networkSettings, FileSystemMode.Default, DefaultFormatTimeout, true);
        }

        /// <summary>
        /// Formats the device.
        /// </summary>
        public void Format(bool forceSafeMode, NetworkInterfaceSettings networkSettings, FileSystemMode fileSystem, int timeout, bool restartAfterFormat)
        {
            ThrowExceptionIfDisposed();
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgFormat(
                _sessionHandle,
                forceSafeMode,
                restartAfterFormat,
                fileSystem,
                networkSettings,
                timeout), _sessionHandle);
        }

        /// <summary>
        /// Formats the device.
        /// </summary>
        public void Format(NetworkInterfaceSettings networkSettings, FileSystemMode fileSystem, string systemImageId, string systemImageVersion, int timeout)
        {
            Format(networkSettings, fileSystem, systemImageId, systemImageVersion, timeout, true);
        }

        /// <summary>
        /// Formats the device.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Format(NetworkInterfaceSettings networkSettings, FileSystemMode fileSystem, string systemImageId, string systemImageVersion, int timeout, bool autoRestart)
        {
            ThrowExceptionIfDisposed();
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgFormatWithBaseSystemImage(
                _sessionHandle,
                autoRestart,
                fileSystem,
                networkSettings,
                systemImageId,
                systemImageVersion,
                timeout), _sessionHandle);
        }

        /// <summary>
        /// Restarts the target system.
        /// </summary>
        /// <param name="waitForRestartToFinish">Sets whether the API should wait for the session to be restarted successfully.</param>
        /// <param name="timeout">The timeout to use for the operation in milliseconds.Any time out. Only applies to the async form of this method.</param>
        public void Restart(bool waitForRestartToFinish, int timeout)
        {
            // This overload restarts without install mode and without flushing DNS, and discards
            // the new address.
            Restart(waitForRestartToFinish, timeout, false, false);
        }

        /// <summary>
        /// Restarts the target system.
        /// </summary>
        /// <param name="waitForRestartToFinish">Sets whether the API should wait for the session to be restarted successfully.</param>
        /// <param name="timeout">The timeout to use for the operation in milliseconds.Any time out. Only applies to the async form of this method.</param>
        /// <param name="installMode">Forces a restart to install/uninstall software and settings.</param>
        /// <param name="flushDns">Whether to call DNS flush before restarting.</param>
        public void Restart(bool waitForRestartToFinish, int timeout, bool installMode, bool flushDns)
        {
            string newIpAddress;
            Restart(waitForRestartToFinish, timeout, installMode, flushDns, out newIpAddress);
        }

        /// <summary>
        /// Restarts the target system.
        /// </summary>
        /// <param name="waitForRestartToFinish">Sets whether the API should wait for the session to be restarted successfully.</param>
        /// <param name="timeout">The timeout to use for the operation in milliseconds.Any time out. Only applies to the async form of this method.</param>
        /// <param name="installMode">Forces a restart to install/uninstall software and settings.</param>
        /// <param name="flushDns">Whether to call DNS flush before restarting.</param>
        /// <param name="newIpAddress">The network address that the target is restarted at. Use when dsiver is intsalled but waitForRestart is "FALSE".</param>
        public void Restart(bool waitForRestartToFinish, int timeout, bool installMode, bool flushDns, out string newIpAddress)
        {
            ThrowExceptionIfDisposed();

            // The 1024-character buffer is the upper bound for the returned address text.
            StringBuilder ipAddress = new StringBuilder(1024);
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgRestart(
                _sessionHandle,
                waitForRestartToFinish,
                installMode,
                flushDns,
                timeout,
                ipAddress), _sessionHandle);
            // newIpAddress is filled only after a successful restart. The text is whatever the
            // native call wrote into the 1024-character buffer, and may be empty.
            newIpAddress = ipAddress.ToString();
        }

        /// <summary>
        /// Gets available software components of the selected type in the current session.
        /// </summary>
        /// <param name="componentsToInclude">A sum of one or more types of software components to be enumerated.</param>
        public SoftwareComponentCollection GetAvailableSoftwareComponents(ComponentTypeFilter componentsToInclude)
        {
            ThrowExceptionIfDisposed();

            SoftwareComponentEnumeratorHandle enumerator;
            int result = NativeMethods.NISysCfgGetAvailableSoftwareComponents(
                _sessionHandle,
                componentsToInclude,
                out enumerator);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return new SoftwareComponentCollection(enumerator);
        }

        /// <summary>
        /// Gets currently installed software components in the repository.
        /// </summary>
        public SoftwareComponentCollection GetInstalledSoftwareComponents()
        {
            // The default returns all visible components from the cached list.
            return GetInstalledSoftwareComponents(ComponentTypeFilter.AllVisible, true);
        }

        /// <summary>
        /// Gets currently installed software components on the system.
        /// </summary>
        /// <param name="componentsToInclude">A sum of one or more types of software components to be enumerated.</param>
        /// <param name="cached">If true, the enumerator returns the cached list, but no cross-reference data.</param>
        public SoftwareComponentCollection GetInstalledSoftwareComponents(ComponentTypeFilter componentsToInclude, bool cached)
        {
            ThrowExceptionIfDisposed();

            SoftwareComponentEnumeratorHandle enumerator;
            int result = NativeMethods.NISysCfgGetInstalledSoftwareComponents(
                _sessionHandle,
                componentsToInclude,
                cached,
                out enumerator);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return new SoftwareComponentCollection(enumerator);
        }

        /// <summary>
        /// Gets the software set that is currently installed on the system.
        /// </summary>
        /// <param name="cached">If true, the enumerator returns the cached list, but no cross-reference data.</param>
        public SoftwareSet GetInstalledSoftwareSet(bool cached)
        {
            ThrowExceptionIfDisposed();

            SoftwareSetHandle softwareSetHandle;
            int result = NativeMethods.NISysCfgGetInstalledSoftwareSet(
                _sessionHandle,
                cached,
                out softwareSetHandle);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            // An invalid handle with a non-failing result means no software set is installed. Null
            // is returned instead of throwing.
            return softwareSetHandle.IsInvalid ? null : new SoftwareSet(softwareSetHandle);
        }

        /// <summary>
        /// Gets available software sets on the system.
        /// </summary>
        public SoftwareSetCollection GetAvailableSoftwareSets()
        {
            ThrowExceptionIfDisposed();

            SoftwareSetEnumeratorHandle softwareSetEnumeratorHandle;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetAvailableSoftwareSets(_sessionHandle, out softwareSetEnumeratorHandle), _sessionHandle);
            return new SoftwareSetCollection(softwareSetEnumeratorHandle);
        }

        /// <summary>
        /// Creates a new system image on the target and saves it to the specified src folder.
        /// </summary>
        /// <param name="destinationFolder">Folder on the target where the system image will be created.</param>
        /// <param name="overwriteIfExists">Whether to overwrite the system image if one already exists at the destination folder.</param>
        /// <param name="metadata">System image metadata.</param>
        public void CreateSystemImageAsFolder(string destinationFolder, bool overwriteIfExists, ImageMetadata metadata)
        {
            CreateSystemImageAsFolder(destinationFolder, overwriteIfExists, metadata, null, null, true);
        }

        /// <summary>
        /// Creates a new system image on the target and saves it to the specified src folder.
        /// </summary>
        /// <param name="destinationFolder">Folder on the target where the system image will be created.</param>
        /// <param name="overwriteIfExists">Whether to overwrite the system image if one already exists at the destination folder.</param>
        /// <param name="metadata">Image metadata. May be set to null if not needed.</param>
        /// <param name="encryptionPassphrase">Encryption passphrase. May be set to null, in which case the image is not encrypted.</param>
        /// <param name="blacklistedDirectoriesFiles">Files and directories that should be excluded from the image. May be null.</param>
        /// <param name="autoRestart">If set to true, the target is automatically restarted after the operation</param>
        public void CreateSystemImageAsFolder(string destinationFolder, bool overwriteIfExists, ImageMetadata metadata, string encryptionPassphrase, string[] blacklistedDirectoriesFiles, bool autoRestart)
        {
            ThrowExceptionIfDisposed();
            if (destinationFolder == null)
            {
                throw ExceptionBuilder.ArgumentNull("destinationFolder");
            }

            // With null metadata, title, id, version and description are all passed as null.
            string imageTitle = metadata == null ? null : metadata.Title;
            string imageId = metadata == null ? null : metadata.Id;
            string imageVersion = metadata == null ? null : metadata.Version;
            string imageDescription = metadata == null ? null : metadata.Description;
            int result = NativeMethods.NISysCfgCreateSystemImageAsFolder(
                _sessionHandle,
                imageTitle,
                imageId,
                imageVersion,
                imageDescription,
                autoRestart,
                destinationFolder,
                encryptionPassphrase,
                blacklistedDirectoriesFiles == null ? 0 : blacklistedDirectoriesFiles.Length,
                blacklistedDirectoriesFiles,
                overwriteIfExists);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        /// <summary>
        /// Sets a new system image on the target from the specified src folder.
        /// </summary>
        /// <param name="sourceFolder">System image source folder on the target.</param>
        /// <param name="networkSettings">Network adapter configuration to apply on the target after the system image is set.</param>
        public void SetSystemImageFromFolder(string sourceFolder, NetworkInterfaceSettings networkSettings)
        {
            // The default restores without a passphrase or exclusions, to the new base image, and
            // restarts afterwards.
            SetSystemImageFromFolder(sourceFolder, networkSettings, null, null, false, true);
        }

        /// <summary>
        /// Sets a new system image on the target from the specified src folder.
        /// </summary>
        /// <param name="sourceFolder">System image source folder on the target.</param>
        /// <param name="networkSettings">Network adapter configuration to apply on the target after the system image is set.</param>
        /// <param name="encryptionPassphrase">Encryption passphrase for an encrypted system image. Set to null for an unencrypted system image.</param>
        /// <param name="blacklistedDirectoriesFiles">Files and directories to override with default configuration, that were excluded from a system image. May be null.</param>
        public void SetSystemImageFromFolder(string sourceFolder, NetworkInterfaceSettings networkSettings, string encryptionPassphrase, string[] blacklistedDirectoriesFiles)
        {
            SetSystemImageFromFolder(sourceFolder, networkSettings, encryptionPassphrase, blacklistedDirectoriesFiles, false, true);
        }

        /// <summary>
        /// Sets a new system image on the target from the specified src folder.
        /// </summary>
        /// <param name="sourceFolder">System image source folder on the target.</param>
        /// <param name="networkSettings">Network adapter configuration to apply on the target after the system image is set.</param>
        /// <param name="encryptionPassphrase">Encryption passphrase for an encrypted system image. Set to null for an unencrypted system image.</param>
        /// <param name="blacklistedDirectoriesFiles">Files and directories to override with default configuration, that were excluded from a system image. May be null.</param>
        /// <param name="originalSystemOnly">Whether to restore the system to the original base system image, instead of the new base system image.</param>
        /// <param name="autoRestart">If set to true, the target is automatically restarted after the operation</param>
        public void SetSystemImageFromFolder(string sourceFolder, NetworkInterfaceSettings networkSettings, string encryptionPassphrase, string[] blacklistedDirectoriesFiles, bool originalSystemOnly, bool autoRestart)
        {
            ThrowExceptionIfDisposed();
            if (sourceFolder == null)
            {
                throw ExceptionBuilder.ArgumentNull("sourceFolder");
            }

            int result = NativeMethods.NISysCfgSetSystemImageFromFolder(
                _sessionHandle,
                autoRestart,
                sourceFolder,
                encryptionPassphrase,
                blacklistedDirectoriesFiles == null ? 0 : blacklistedDirectoriesFiles.Length,
                blacklistedDirectoriesFiles,
                originalSystemOnly,
                networkSettings);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
        }

        /// <summary>
        /// Installs all components that have been staged for installation or uninstallation.
        /// </summary>
        /// <returns>A collection of software components that require a reboot to complete, otherwise an empty collection.</returns>
        public SoftwareComponentCollection InstallAll()
        {
            // The default restarts automatically and deselects conflicts.
            return InstallAll(true, true);
        }

        /// <summary>
        /// Installs all components that have been staged for installation or uninstallation.
        /// </summary>
        /// <param name="autoRestart">If set to true, the target is automatically restarted after the update operation.</param>
        /// <returns>A collection of software components that require a reboot to complete, otherwise an empty collection.</returns>
        public SoftwareComponentCollection InstallAll(bool autoRestart, bool deselectConflicts)
        {
            ThrowExceptionIfDisposed();

            SoftwareComponentEnumeratorHandle enumeratorHandleRef;
            DependencyEnumeratorHandle dependencyEnumeratorRef;
            int result = NativeMethods.NISysCfgInstallAll(
                _sessionHandle,
                autoRestart,
                deselectConflicts,
                out enumeratorHandleRef,
                out dependencyEnumeratorRef);

            // The dependency enumerator is passed so that a thrown error can describe unresolved
            // dependencies.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle, dependencyEnumeratorRef);
            return new SoftwareComponentCollection(enumeratorHandleRef);
        }

        /// <summary>
        /// Removes all installed software components on the system.
        /// </summary>
        /// <param name="autoRestart">If set to true, the target is restarted after the operation.</param>
        public void UninstallAll(bool autoRestart)
        {
            ThrowExceptionIfDisposed();
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgUninstallAll(_sessionHandle, autoRestart), _sessionHandle);
        }

        /// <summary>
        /// Installs a startup software component.
        /// </summary>
        /// <param name="startup">The startup component to install.</param>
        public SoftwareComponentCollection InstallStartup(SoftwareComponent startup)
        {
            SoftwareComponentCollection toInstall = new SoftwareComponentCollection();
            // A null or empty version selects Highest. Any other version string is installed
            // exactly as given.
            VersionSelectionMode mode = String.IsNullOrEmpty(startup.Version) ? VersionSelectionMode.Highest : VersionSelectionMode.Exact;
            toInstall.Add(startup.Id, startup.Version, mode);
            // InstallStartup(SoftwareComponent) discards the collection of components marked for
            // uninstallation.
            SoftwareComponentCollection trashComponentEnumeratorHandleRef;

            // autoRestart and uninstallConflicts are both true here. The parameter documentation
            // requires uninstallConflicts whenever autoRestart is true.
            return InstallStartup(toInstall, true, true, out trashComponentEnumeratorHandleRef);
        }

        /// <param name="startup">A collection of component specifications.</param>
        /// <param name="autoRestart">If set to true, the target is automatically restarted after the operation</param>
        /// <param name="uninstallConflicts">This parameter controls the behavior when the API identifies an installed component that conflicts with the components additionally chosen for installation.
        /// If set to true, the component will be marked for uninstallation, otherwise the method returns an error. If there are no conflicting installed components, the
        /// change invalidates the software installation plan: Once the next Install() command is executed, the software will be uninstalled, which is an
        /// intended side effect. This parameter must be set to true if autoRestart is set to true.</param>
        /// <param name="uninstalledComponents">A collection of software components that have been marked for uninstallation by the function.</param>
        public SoftwareComponentCollection InstallStartup(SoftwareComponentCollection startup, bool autoRestart, bool uninstallConflicts, out SoftwareComponentCollection uninstalledComponents)
        {
            ThrowExceptionIfDisposed();
            if (startup == null)
            {
                throw ExceptionBuilder.ArgumentNull("startup");
            }

            DependencyEnumeratorHandle dependencyEnumeratorRef;
            SoftwareComponentEnumeratorHandle startupComponentEnumeratorHandleRef, trashComponentEnumeratorHandleRef;
            int result = NativeMethods.NISysCfgInstallStartup(
                _sessionHandle,
                autoRestart,
                startup.EnumeratorHandle,
                uninstallConflicts,
                out startupComponentEnumeratorHandleRef,
                out trashComponentEnumeratorHandleRef,
                out dependencyEnumeratorRef);

            // The dependency enumerator is passed so a thrown error can report conflicts and
            // dependencies. The output collections are built only on success.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle, dependencyEnumeratorRef);
            // The uninstalled collection is assigned only after the error check, so it is never
            // set when the call throws.
            uninstalledComponents = new SoftwareComponentCollection(trashComponentEnumeratorHandleRef);
            return new SoftwareComponentCollection(startupComponentEnumeratorHandleRef);
        }

        /// <summary>
        /// Installs a software set with add-ons.
        /// </summary>
        /// <param name="softwareSetId">Software set to install.</param>
        /// <param name="addOns">Add-ons to a baseline software set to bring the installation plan to the requested specification.
        /// Set to null if no add-ons are to be installed.</param>
        public void InstallSoftwareSet(string softwareSetId, SoftwareComponentCollection addOns)
        {
            // Passing a null version leaves version selection to the native call. The target
            // restarts afterwards.
            InstallSoftwareSet(softwareSetId, addOns, null, true);
        }

        /// <summary>
        /// Installs a software set with the specified version with add-ons.
        /// </summary>
        /// <param name="softwareSetId">Software set to install.</param>
        /// <param name="addOns">Add-ons to a baseline software set to bring the installation plan to the requested specification.
        /// Set to null if no add-ons are to be installed.</param>
        /// <param name="version">Software set version to install.</param>
        /// <param name="autoRestart">If set to true, the target is automatically restarted after the operation.</param>
        public void InstallSoftwareSet(string softwareSetId, SoftwareComponentCollection addOns, string version, bool autoRestart)
        {
            ThrowExceptionIfDisposed();
            if (softwareSetId == null)
            {
                throw ExceptionBuilder.ArgumentNull("softwareSetId");
            }

            // Null add-ons become an empty collection, so the native call always receives an
            // enumerator handle from a real collection.
            SoftwareComponentCollection effectiveAddOns = (addOns == null) ?
                new SoftwareComponentCollection() : addOns;
            DependencyEnumeratorHandle dependencies;
            int result = NativeMethods.NISysCfgInstallSoftwareSet(
                _sessionHandle,
                autoRestart,
                softwareSetId,
                version,
                effectiveAddOns.EnumeratorHandle,
                out dependencies);

            // The dependency enumerator is handed to error reporting, as in the other install
            // paths.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle, dependencies);
        }

        /// <summary>
        /// Install and/or uninstall software including all dependencies of the software.
        /// </summary>
        /// <param name="componentsToInstall">Array of software components to be installed.</param>
        /// <param name="componentIdsToUninstall">Array of IDs of software components to be uninstalled.</param>
        public void InstallUninstallComponents(SoftwareComponentCollection componentsToInstall, params string[] componentIdsToUninstall)
        {
            // The default restarts the target and auto-selects dependencies. Recommended
            // dependencies are not auto-selected.
            InstallUninstallComponents(componentsToInstall, componentIdsToUninstall, true, true);
        }

        /// <summary>
        /// Install and/or uninstall software including all dependencies of the software.
        /// </summary>
        /// <param name="componentsToInstall">Array of software components to be installed.</param>
        /// <param name="componentIdsToUninstall">Array of IDs of software components to be uninstalled.</param>
        /// <param name="autoRestart">If set to true, the targe is automatically restarted after the operation.</param>
        /// <param name="autoSelectDependencies">If set to true, dependencies are automatically selected by near in order to find a valid
        /// solution to install.</param>
        public void InstallUninstallComponents(SoftwareComponentCollection componentsToInstall, string[] componentIdsToUninstall, bool autoRestart, bool autoSelectDependencies)
        {
            InstallUninstallComponents(componentsToInstall, componentIdsToUninstall, autoRestart, autoSelectDependencies, false);
        }

        /// <summary>
        /// Install and/or uninstall software including all dependencies of the software.
        /// </summary>
        /// <param name="componentsToInstall">Software components to be installed.</param>
        /// <param name="componentIdsToUninstall">IDs of software components to be uninstalled.</param>
        /// <param name="autoRestart">If set to true, the targe is automatically restarted after the operation.</param>
        /// <param name="autoSelectDependencies">If set to true, dependencies are automatically selected by near in order to find a valid
        /// solution to install.</param>
        /// <param name="autoSelectRecommends">If set to true, 'recommends' are automatically selected by near in order to find a solution
        /// that will install all recommended dependencies.</param>
        public void InstallUninstallComponents(SoftwareComponentCollection componentsToInstall, string[] componentIdsToUninstall, bool autoRestart, bool autoSelectDependencies, bool autoSelectRecommends)
        {
            ThrowExceptionIfDisposed();
            if (componentsToInstall == null)
            {
                // A null install list is replaced by an empty collection, so a call can uninstall
                // only. The caller's variable is not changed.
                componentsToInstall = new SoftwareComponentCollection();
            }

            DependencyEnumeratorHandle dependencyEnumeratorRef;
            // A null uninstall array is sent as count 0 with a null array. The params overload
            // passes an empty array when no ids are given.
            int ididstemp = componentIdsToUninstall == null ? 0 : componentIdsToUninstall.Length;
            int result = NativeMethods.NISysCfgInstallUninstallComponents(
                _sessionHandle,
                autoRestart,
                autoSelectDependencies,
                autoSelectRecommends,
                componentsToInstall.EnumeratorHandle,
                ididstemp,
                componentIdsToUninstall,
                out dependencyEnumeratorRef);

            // The dependency enumerator is handed to error reporting, as in the other install
            // paths.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle, dependencyEnumeratorRef);
        }

        /// <summary>
        /// Gets software components that are compatible with the criteria specified.
        /// </summary>
        /// <param name="repositoryLocation">Directory path that represents the repository location.</param>
        /// <param name="deviceClass">Filters for software components that match the device class. optional</param>
        /// <param name="operatingSystem">Filters for software components that match the operating system. optional</param>
        /// <param name="productId">Filters for software components that match product family. optional</param>
        /// <param name="componentsToInclude">A sum of one or more types of software components to be enumerated.</param>
        public static SoftwareComponentCollection GetRepositorySoftwareComponents(
            string repositoryLocation,
            string deviceClass,
            string operatingSystem,
            int productId,
            ComponentTypeFilter componentsToInclude)
        {
            if (repositoryLocation == null)
            {
                throw ExceptionBuilder.ArgumentNull("repositoryLocation");
            }

            SoftwareComponentEnumeratorHandle enumHandle;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetFilteredSoftwareComponents(
                repositoryLocation,
                deviceClass,
                operatingSystem,
                (uint)productId,
                componentsToInclude,
                out enumHandle));

            return new SoftwareComponentCollection(enumHandle);
        }

        /// <summary>
        /// Gets software sets that are compatible with the criteria specified.
        /// </summary>
        /// <param name="repositoryLocation">Directory path that represents the repository location.</param>
        /// <param name="deviceClass">Filters for software components that match the device class. optional</param>
        /// <param name="operatingSystem">Filters for software components that match the operating system. optional</param>
        /// <param name="productId">Filters for software components that match product family. optional</param>
        public static SoftwareSetCollection GetRepositorySoftwareSets(
            string repositoryLocation,
            string deviceClass,
            string operatingSystem,
            int productId)
        {
            if (repositoryLocation == null)
            {
                throw ExceptionBuilder.ArgumentNull("repositoryLocation");
            }

            SoftwareSetEnumeratorHandle enumHandle;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetFilteredSoftwareSets(
                repositoryLocation,
                deviceClass,
                operatingSystem,
                (uint)productId,
                out enumHandle));

            return new SoftwareSetCollection(enumHandle);
        }

        /// <summary>
        /// Gets base system images that are compatible with the criteria specified.
        /// </summary>
        /// <param name="repositoryLocation">Directory path that represents the repository location.</param>
        /// <param name="deviceClass">Filters for software components that match the device class. optional</param>
        /// <param name="operatingSystem">Filters for software components that match the operating system. optional</param>
        /// <param name="productId">Filters for software components that match product family. optional</param>
        public static SoftwareComponentCollection GetRepositoryBaseSystemImages(
            string repositoryLocation,
            string deviceClass,
            string operatingSystem,
            int productId)
        {
            if (repositoryLocation == null)
            {
                throw ExceptionBuilder.ArgumentNull("repositoryLocation");
            }

            SoftwareComponentEnumeratorHandle enumHandle;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetFilteredBaseSystemImages(
                repositoryLocation,
                deviceClass,
                operatingSystem,
                (uint)productId,
                out enumHandle));

            return new SoftwareComponentCollection(enumHandle);
        }

        /// <summary>
        /// Gets available base system images, when near indicates that a base system image installation is available (indicated by a flag in system.xml shipped with NI-SYSMGMT).
        /// Returns an empty collection if near indicates that base system image installation is not supported (either due to unavailability of near data in system.xml or due to a dated version of NI-SYSMGMT).
        /// </summary>
        public SoftwareComponentCollection GetAvailableBaseSystemImages()
        {
            ThrowExceptionIfDisposed();

            SoftwareComponentEnumeratorHandle enumerator;
            int result = NativeMethods.NISysCfgGetAvailableBaseSystemImages(
                _sessionHandle,
                out enumerator);

            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
            return new SoftwareComponentCollection(enumerator);
        }

        /// <summary>
        /// Changes the administrator password.
        /// </summary>
        /// <param name="newPassword">New administrator password.</param>
        public void ChangeAdministratorPassword(string newPassword)
        {
            ThrowExceptionIfDisposed();
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgChangeAdministratorPassword(_sessionHandle, newPassword), _sessionHandle);
        }

        /// <summary>
        /// Generates a MAX report with both configuration and software informaton.
        /// </summary>
        /// <param name="reportType">Report type to generate.</param>
        /// <param name="outputFileName">HTML output file name.</param>
        /// <param name="overwriteIfExists">Whether to overwrite the output file if it already exists.</param>
        public void GenerateMAXReport(ReportType reportType, string outputFileName, bool overwriteIfExists)
        {
            ThrowExceptionIfDisposed();
            if (outputFileName == null)
            {
                throw ExceptionBuilder.ArgumentNull("outputFileName");
            }

            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGenerateMAXReport(_sessionHandle, outputFileName, reportType, overwriteIfExists), _sessionHandle);
        }

        /// <summary>
        /// Exports the complete system configuration from remote target.
        /// </summary>
        /// <param name="destinationFile">Destination file.</param>
        /// <param name="overwriteIfExists">Whether to overwrite the destination file, if it already exists</param>
        public void ExportConfiguration(string destinationFile, bool overwriteIfExists)
        {
            // A null expert list exports every expert.
            ExportConfiguration(destinationFile, overwriteIfExists, null);
        }

        /// <summary>
        /// Exports configuration from a remote target.
        /// </summary>
        /// <param name="destinationFile">Destination file.</param>
        /// <param name="overwriteIfExists">Whether to overwrite the destination file, if it already exists.</param>
        /// <param name="expertNames">Names of the experts from which configuration is exported, separated by ";".
        /// Set to null to export all experts.</param>
        public void ExportConfiguration(string destinationFile, bool overwriteIfExists, string expertNames)
        {
            ThrowExceptionIfDisposed();
            if (destinationFile == null)
            {
                throw ExceptionBuilder.ArgumentNull("destinationFile");
            }

            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgExportConfiguration(_sessionHandle, destinationFile, expertNames, overwriteIfExists), _sessionHandle);
        }

        /// <summary>
        /// Imports the entire system configuration from a remote target.
        /// </summary>
        /// <param name="sourceFile">Configuration file to import from.</param>
        /// <param name="importMode">Import mode.</param>
        public void ImportConfiguration(string sourceFile, ImportMode importMode)
        {
            string detailedResult;
            // The detailed result is discarded. A failure still throws with it attached.
            ImportConfiguration(sourceFile, importMode, null, out detailedResult);
        }

        /// <summary>
        /// Import the configuration to a remote target.
        /// </summary>
        /// <param name="sourceFile">Configuration file to import from.</param>
        /// <param name="importMode">Import mode.</param>
        /// <param name="expertNames">Names of the experts from which configuration is exported, separated by ";".
        /// Set to null to export all experts</param>
        /// <param name="detailedResult">Detailed result of the operation. Set to null if the operation completes successfully
        /// without any issues.</param>
        public void ImportConfiguration(string sourceFile, ImportMode importMode, string expertNames, out string detailedResult)
        {
            ThrowExceptionIfDisposed();
            if (sourceFile == null)
            {
                throw ExceptionBuilder.ArgumentNull("sourceFile");
            }

            IntPtr detailedResultHandle;
            int result = NativeMethods.NISysCfgImportConfiguration(
                _sessionHandle,
                sourceFile,
                expertNames,
                importMode,
                out detailedResultHandle);

            // The detail string is marshalled and freed before the error check. This releases the
            // native buffer even when the call throws, and lets the text travel into the
            // exception. It is null when there is nothing to report.
            detailedResult = SysCfgUtil.MarshalStringAndFree(detailedResultHandle);
            // The detail string is passed along so a thrown exception can carry the target's
            // explanation of what failed during import.
            ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle, detailedResult);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the session.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the native session, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The whole dispose runs under the global lock, so a concurrent Dispose or handle close
        /// cannot interleave. A second call returns at once because _isDisposed is already set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (_isDisposed)
                {
                    return;
                }

                if (_sessionHandle != null)
                {
                    // The native session is always closed. Only the disposing path also disposes
                    // the SafeHandle wrapper and drops the reference, which leaves other managed
                    // objects alone when disposing is false.
                    _sessionHandle.Close();
                    if (disposing)
                    {
                        _sessionHandle.Dispose();
                        // After this, SessionHandle and the explicit IntPtr conversion see null.
                        // Members guarded by ThrowExceptionIfDisposed throw first instead.
                        _sessionHandle = null;
                    }
                }

                _isDisposed = true;
            }
        }

        #endregion

        #region internal methods
        /// <summary>
        /// Guard for every member that touches _sessionHandle. Once Dispose has run, they throw
        /// ObjectDisposedException-style errors rather than passing a closed or null handle to
        /// native code.
        /// </summary>
        internal void ThrowExceptionIfDisposed()
        {
            if (_isDisposed)
            {
                throw ExceptionBuilder.ObjectDisposed(this);
            }
        }

        #endregion internal methods
    }
}
