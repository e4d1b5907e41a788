using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Identifies the system property
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
    internal enum SystemProperties
    {
        /// <summary>
        /// The device class
        /// </summary>
        DeviceClass = 16941057,
        /// <summary>
        /// A number identifying the product
        /// </summary>
        /// <remarks>This number identifies the system type, not a serial number.</remarks>
        /// <example>
        ///      15 is the cRIO-9022
        /// </example>
        ProductId = 16941058,
        /// <summary>
        /// The file system in use
        /// </summary>
        FileSystem = 16941060,
        /// <summary>
        /// The firmware revision
        /// </summary>
        FirmwareRevision = 16941061,
        /// <summary>
        /// Returns an indication of whether the system is physically equipped to be returned
        /// to a factory default condition.
        /// </summary>
        IsFactoryResetSupported = 16941067,
        /// <summary>
        /// Indicates whether the system is equipped to have its firmware updated.
        /// </summary>
        IsFirmwareUpdateSupported = 16941068,
        /// <summary>
        /// Returns whether the system’s configuration information is currently locked from
        /// modifications.  True if the system configuration information is locked.
        /// </summary>
        IsLocked = 16941069,
        /// <summary>
        /// Returns an indication of whether the system’s configuration information is locked.
        /// </summary>
        IsLockingSupported = 16941070,
        /// <summary>
        /// Returns whether the system is physically attached to the local subnet. Attached is
        /// defined to be whether the system’s IP address is reachable without routing through
        /// the default gateway. 
        /// True if the system is physically attached to the local subnet.
        /// </summary>
        IsOnLocalSubnet = 16941072,
        /// <summary>
        /// Indicates whether the system is physically equipped to be rebooted.
        /// </summary>
        IsRestartSupported = 16941076,
        /// <summary>
        /// The 802.3 MAC address in use on <see cref="SystemConfigurationController.SystemLocation"/>
        /// </summary>
        MacAddress = 16941077,
        /// <summary>
        /// The human-readable name for the product
        /// </summary>
        ProductName = 16941078,
        /// <summary>
        /// The operating system name for a device
        /// </summary>
        OperatingSystem = 16941079,
        /// <summary>
        /// A serial number string
        /// </summary>
        /// <remarks>This is a string that can be printed on a label.  It
        /// is unique to each instance of a product.</remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        SerialNumber = 16941080,
        /// <summary>
        /// An optional message that describes the system’s state
        /// </summary>
        SystemState = 16941082,
        /// <summary>
        /// Returns the value of the internal resource identification number for internal support purposes.
        /// </summary>
        SystemResourceHandle = 16941086,
        /// <summary>
        /// The version of system configuration installed on the system
        /// </summary>
        /// <remarks>
        /// We use an int here instead of Version type to meet the type reqs of the SC call.
        /// </remarks>
        InstalledApiVersion = 16941087,
        /// <summary>
        /// The address of the primary DNS server
        /// </summary>
        DnsServer = 16941059,
        /// <summary>
        /// The address of the primary gateway
        /// </summary>
        Gateway = 16941062,
        /// <summary>
        /// The hostname of the device
        /// </summary>
        Hostname = 16941063,
        /// <summary>
        /// The IP address
        /// </summary>
        IpAddress = 16941064,
        /// <summary>
        /// The method used to obtain the IP address
        /// </summary>
        IpAddressMode = 16941065,
        /// <summary>
        /// whether daylight savings time is observed
        /// </summary>
        IsDst = 16941066,
        /// <summary>
        /// Returns an indication of whether the system is physically equipped to protect itself
        /// from a reboot failure. This does not include the ability to recover from a daemon fault,
        /// nor would it prevent the unit from disappearing from discovery in the event of an rt
        /// level fault.
        /// </summary>
        IsRestartProtected = 16941073,
        /// <summary>
        /// The last reported IP failure
        /// </summary>
        HaltOnError = 16941074,
        /// <summary>
        /// The location of the system repository this Configuration is associated with.
        /// </summary>
        RepositoryLocation = 16941084,
        /// <summary>
        /// The subnet mask in use.
        /// </summary>
        SubnetMask = 16941083,
        /// <summary>
        /// A string describing this system
        /// </summary>
        SystemComment = 16941081
    }
}
