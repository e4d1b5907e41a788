using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents a system resource, containing information such as IP Address, Product Name, DNS,
    /// subnet, firmware revision, product ID, product name, and MAC address.
    /// </summary>
    public sealed class SystemResource : ProductResourceBase
    {
        // Members
        private readonly SystemConfiguration _session;

        /// <summary>
        /// Initializes a new instance of the SystemResource class.
        /// </summary>
        /// <param name="session">Session for the system configuration.</param>
        /// <param name="resourceHandle">Resource handle.</param>
        internal SystemResource(SystemConfiguration session, ResourceHandle resourceHandle)
            : base(session.SessionHandle, resourceHandle)
        {
            // The session is kept as well as its handle because many properties below read and
            // write through the session, and SaveChanges uses its dirty flag.
            _session = session;
        }

        /// <summary>
        /// Gets the product ID of the system.
        /// </summary>
        public override int ProductId
        {
            get
            {
                return _session.GetIntegerProperty(SystemProperties.ProductId);
            }
        }

        /// <summary>
        /// Gets the firmware revision of the system.
        /// </summary>
        public override string FirmwareRevision
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.FirmwareRevision);
            }
        }

        /// <summary>
        /// Gets the MAC address of the system.
        /// </summary>
        public override string MacAddress
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.MacAddress);
            }
        }

        /// <summary>
        /// Gets the product name of the system.
        /// </summary>
        public override string ProductName
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.ProductName);
            }
        }

        /// <summary>
        /// Gets the serial number of the system.
        /// </summary>
        public override string SerialNumber
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.SerialNumber);
            }
        }

        /// <summary>
        /// Gets or sets the IPv4 DNS server of the system.
        /// </summary>
        public string TcpIpv4DnsServer
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.DnsServer);
            }

            set
            {
                // Writes through the session with the third argument true, unlike the SetProperty
                // calls further down that go through the base resource; a maintainer adding a
                // setter should pick the same path as its neighbours so SaveChanges sees the
                // pending change.
                _session.SetProperty(SystemProperties.DnsServer, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IPv4 gateway of the system.
        /// </summary>
        public string TcpIpv4Gateway
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.Gateway);
            }

            set
            {
                _session.SetProperty(SystemProperties.Gateway, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the host name of the system.
        /// </summary>
        public string Hostname
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.Hostname);
            }

            set
            {
                _session.SetProperty(SystemProperties.Hostname, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IPv4 address of the system.
        /// </summary>
        public string TcpIpv4Address
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.IpAddress);
            }

            set
            {
                _session.SetProperty(SystemProperties.IpAddress, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the mode used to obtain the IP address of the system.
        /// </summary>
        public IpAddressMode TcpIpRequestMode
        {
            get
            {
                return (IpAddressMode)_session.GetIntegerProperty(SystemProperties.IpAddressMode);
            }

            set
            {
                // The enum is cast to int because the session only takes the integer form; a value
                // outside IpAddressMode is passed through as is.
                _session.SetProperty(SystemProperties.IpAddressMode, (int)value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IPv4 subnet mask of the system.
        /// </summary>
        public string TcpIpv4Subnet
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.SubnetMask);
            }

            set
            {
                _session.SetProperty(SystemProperties.SubnetMask, value, true);
            }
        }

        /// <summary>
        /// Gets the device class of the system.
        /// </summary>
        public override string DeviceClass
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.DeviceClass);
            }
        }

        /// <summary>
        /// Gets the time at which the system started.
        /// </summary>
        public DateTime SystemStartTime
        {
            get
            {
                return GetTimeProperty(SystemProperties.SystemStartTime);
            }
        }

        /// <summary>
        /// Gets the file system mode of the system.
        /// </summary>
        public FileSystemMode FileSystemMode
        {
            get
            {
                return (FileSystemMode)_session.GetIntegerProperty(SystemProperties.FileSystem);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system is locked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsLocked);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system supports locking.
        /// </summary>
        public bool IsLockingSupported
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsLockingSupported);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system is on the local subnet.
        /// </summary>
        public bool IsOnLocalSubnet
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsOnLocalSubnet);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system supports restarting.
        /// </summary>
        public bool IsRestartSupported
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsRestartSupported);
            }
        }

        /// <summary>
        /// Gets the operating system of the system.
        /// </summary>
        public string OperatingSystem
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.OperatingSystem);
            }
        }

        /// <summary>
        /// Gets the operating system version of the system.
        /// </summary>
        public string OperatingSystemVersion
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.OperatingSystemVersion);
            }
        }

        /// <summary>
        /// Gets the operating system description of the system.
        /// </summary>
        public string OperatingSystemDescription
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.OperatingSystemDescription);
            }
        }

        /// <summary>
        /// Gets the state of the system.
        /// </summary>
        public string SystemState
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.SystemState);
            }
        }

        /// <summary>
        /// Gets the total physical memory of the system.
        /// </summary>
        public double TotalPhysicalMemory
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.TotalPhysicalMemory);
            }
        }

        /// <summary>
        /// Gets the free physical memory of the system.
        /// </summary>
        public double FreePhysicalMemory
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.FreePhysicalMemory);
            }
        }

        /// <summary>
        /// Gets the largest free memory block of the system.
        /// </summary>
        public double LargestMemoryBlock
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.LargestMemoryBlock);
            }
        }

        /// <summary>
        /// Gets the total virtual memory of the system.
        /// </summary>
        public double TotalVirtualMemory
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.TotalVirtualMemory);
            }
        }

        /// <summary>
        /// Gets the free virtual memory of the system.
        /// </summary>
        public double FreeVirtualMemory
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.FreeVirtualMemory);
            }
        }

        /// <summary>
        /// Gets the total space on the primary disk of the system.
        /// </summary>
        public double TotalPrimaryDiskSpace
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.PrimaryDiskTotal);
            }
        }

        /// <summary>
        /// Gets the free space on the primary disk of the system.
        /// </summary>
        public double FreePrimaryDiskSpace
        {
            get
            {
                return _session.GetDoubleProperty(SystemProperties.PrimaryDiskFree);
            }
        }

        internal int NumberOfCpuCores
        {
            get
            {
                // Falls back to 0 when the value cannot be read, so callers see zero cores rather
                // than an exception.
                return GetIntegerPropertyWithDefault(SystemProperties.NumberOfCpuCores, 0);
            }
        }

        internal int NumberOfLogicalProcessors
        {
            get
            {
                return GetIntegerPropertyWithDefault(SystemProperties.NumberOfLogicalProcessors, 0);
            }
        }

        /// <summary>
        /// Gets the CPU model name of the system.
        /// </summary>
        public string CpuModelName
        {
            get
            {
                return GetStringProperty(SystemProperties.CpuModelName);
            }
        }

        /// <summary>
        /// Gets the CPU stepping revision of the system.
        /// </summary>
        public int CpuSteppingRevision
        {
            get
            {
                return GetIntegerPropertyWithDefault(SystemProperties.CpuSteppingRevision, 0);
            }
        }

        /// <summary>
        /// Gets the CPUs of the system.
        /// </summary>
        public CpuCollection Cpus
        {
            get
            {
                // A new collection is built on each read, so two reads give different objects over
                // the same resource.
                return new CpuCollection(this);
            }
        }

        /// <summary>
        /// Gets the metadata of the image installed on the system.
        /// </summary>
        public ImageMetadata ImageMetadata
        {
            get
            {
                // Each field is read separately, so one unreadable field throws and no partial
                // metadata is returned.
                return new ImageMetadata
                {
                    Description = GetStringProperty(SystemProperties.ImageDescription),
                    Id = GetStringProperty(SystemProperties.ImageId),
                    Title = GetStringProperty(SystemProperties.ImageTitle),
                    Version = GetStringProperty(SystemProperties.ImageVersion)
                };
            }
        }

        /// <summary>
        /// Gets or sets the web access level for system configuration.
        /// </summary>
        public SystemConfigurationAccess SystemConfigurationWebAccess
        {
            get
            {
                return (SystemConfigurationAccess)GetIntegerProperty(SystemProperties.SystemConfigurationWebAccess);
            }

            set
            {
                // Convert.ToUInt32 throws OverflowException if the enum holds a negative value.
                SetProperty(SystemProperties.SystemConfigurationWebAccess, Convert.ToUInt32(value));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system boots into user-directed safe mode.
        /// </summary>
        public bool UserDirectedSafeMode
        {
            get
            {
                return GetBoolProperty(SystemProperties.UserDirectedSafeMode);
            }

            set
            {
                SetProperty(SystemProperties.UserDirectedSafeMode, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether console out is enabled.
        /// </summary>
        public bool ConsoleOut
        {
            get
            {
                return GetBoolProperty(SystemProperties.ConsoleOut);
            }

            set
            {
                SetProperty(SystemProperties.ConsoleOut, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IP settings are reset.
        /// </summary>
        public bool IpReset
        {
            get
            {
                return GetBoolProperty(SystemProperties.IpReset);
            }

            set
            {
                SetProperty(SystemProperties.IpReset, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether daylight saving time is in effect.
        /// </summary>
        [Obsolete("2015-05: IsDaylightSavingTime is not implemented")]
        public bool IsDaylightSavingTime
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsDst);
            }

            set
            {
                _session.SetProperty(SystemProperties.IsDst, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the current time of the system.
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                return GetTimeProperty(SystemProperties.CurrentTime);
            }

            set
            {
                SetProperty(SystemProperties.CurrentTime, value);
            }
        }

        /// <summary>
        /// Gets or sets the time zone of the system.
        /// </summary>
        public string TimeZone
        {
            get
            {
                return GetStringProperty(SystemProperties.TimeZone);
            }

            set
            {
                SetProperty(SystemProperties.TimeZone, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system is protected from restarts.
        /// </summary>
        public bool IsRestartProtected
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.IsRestartProtected);
            }

            set
            {
                _session.SetProperty(SystemProperties.IsRestartProtected, value, true);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system halts on error.
        /// </summary>
        public bool HaltOnError
        {
            get
            {
                return _session.GetBoolProperty(SystemProperties.HaltOnError);
            }

            set
            {
                _session.SetProperty(SystemProperties.HaltOnError, value, true);
            }
        }

        /// <summary>
        /// Gets the installed API version of the system.
        /// </summary>
        public string InstalledApiVersion
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.InstalledApiVersion);
            }
        }

        /// <summary>
        /// Gets or sets the comment of the system.
        /// </summary>
        public string SystemComment
        {
            get
            {
                return _session.GetStringProperty(SystemProperties.SystemComment);
            }

            set
            {
                _session.SetProperty(SystemProperties.SystemComment, value, true);
            }
        }

        /// <summary>
        /// Saves the pending changes of the system and of the resource.
        /// </summary>
        /// <param name="requiresRestart">Whether a restart is required to apply the changes.</param>
        /// <param name="detailedResult">Detailed description of the result.</param>
        public override void SaveChanges(out bool requiresRestart, out string detailedResult)
        {
            // Checked first so that a disposed session throws before any native call or any out
            // value is set.
            _session.ThrowExceptionIfDisposed();

            bool systemRequiresRestart = false;
            bool resourceRequiresRestart = false;
            string systemResult = string.Empty;
            string resourceResult = string.Empty;
            // Set before any save so the out value is defined even when nothing is dirty; both
            // results then stay empty and requiresRestart is false.
            detailedResult = string.Empty;

            // The system-level save runs only when a session setter has marked the session dirty;
            // otherwise the native call is skipped.
            if (_session.IsSessionDirty)
            {
                IntPtr resultPointer;
                int status = NativeMethods.NISysCfgSaveSystemChanges(SessionHandle, out systemRequiresRestart, out resultPointer);
                // The native string is marshalled and freed before the status check so it is not
                // leaked when CheckErrorAndThrow throws, and so the error can carry its text.
                systemResult = SysCfgUtil.MarshalStringAndFree(resultPointer);
                ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle, systemResult);
                // Cleared only after a successful save; if the save throws, the session stays
                // dirty and the next call retries it.
                _session.IsSessionDirty = false;
            }

            // The resource save runs after the system save, so a failing system save throws before
            // any resource changes are written.
            if (_isResourceDirty)
            {
                base.SaveChanges(out resourceRequiresRestart, out resourceResult);
            }

            // A restart is reported if either save asked for one.
            requiresRestart = systemRequiresRestart || resourceRequiresRestart;

            if (!string.IsNullOrEmpty(systemResult))
            {
                detailedResult = detailedResult + systemResult;
            }

            if (!string.IsNullOrEmpty(resourceResult))
            {
                // The blank-line separator is added only when both parts are present, e.g. "A" and
                // "B" give "A\n\nB", while "" and "B" give just "B".
                if (!string.IsNullOrEmpty(detailedResult))
                {
                    detailedResult = detailedResult + "\n\n";
                }

                detailedResult = detailedResult + resourceResult;
            }
        }
    }
}
