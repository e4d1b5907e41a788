using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// Identifiers for read-only system attributes of a target. Each value is an AttributeTag cast
    /// from a fixed integer, so a tag's number must not change once readers depend on it.
    /// </summary>
    static class SystemAttribute
    {
        #region Not Modifiable Attributes

        /// <summary>
        /// Each trailing comment gives the value type the attribute is read as and what it holds; a
        /// reader must convert to that type.
        /// </summary>
        public static readonly AttributeTag StateString             = (AttributeTag)218169344;             // [System.String]  Any string 
        public static readonly AttributeTag HaltOnIPFailure         = (AttributeTag)219156480;         // [System.Bool]    Indicates if the system should halt when configuration (e.g. static IP) cannot be applied
        public static readonly AttributeTag TcpFullDnsName          = (AttributeTag)219234304;          // [System.String]  Full DNS name for tcp/ip protocol
        public static readonly AttributeTag ReservedBy              = (AttributeTag)219267072;              // [System.String]  The name of the application which has reserved the target
        public static readonly AttributeTag CurrentLocale           = (AttributeTag)219271168;           // [System.String]  The user interface language for the currently logged in user.  Examples:  "eng-US" or "jpn"
        public static readonly AttributeTag SupportedLocales        = (AttributeTag)219275264;        // [System.String]  Comma separated list of user interface languages supported by windows image.  Examples:  "eng-US,jpn" or "esn"
        /// <summary>
        /// The reported time comes from the target's clock, so it can differ from the local clock
        /// of the machine viewing it.
        /// </summary>
        public static readonly AttributeTag CurrentTime             = (AttributeTag)219279360;             // [System.DateTime]The current time; this may not be adjusted relative to replicant
        public static readonly AttributeTag TimeZone                = (AttributeTag)219283456;                // [System.String]  Time zone specifier. See Get System Attribute Help for more info. Examples:  "PST" or "Los Angeles"
        /// <summary>
        /// Same time zone as TimeZone, but in Olson form; its tag number is out of sequence with
        /// its neighbours.
        /// </summary>
        public static readonly AttributeTag TimeZoneOlson           = (AttributeTag)219471872;           // [System.String]  Time zone specifier formatted in Olson convention
        /// <summary>
        /// Declared as Int64 although the examples include fractional hours such as -8.5.
        /// </summary>
        public static readonly AttributeTag CurrentTimeOffset       = (AttributeTag)219328512;       // [System.Int64]   The current time offset. In hours. Examples: "8" or "-8.5". Setting this adjusts the "CurrentTime" and "TimeZone" attributes.
        public static readonly AttributeTag PwdProtectResets        = (AttributeTag)219287552;        // [System.Bool]    Indicates if pressing the reset button requires the administrator password
        /// <summary>
        /// UserData1 and UserData2 are free-form strings limited to 32 characters, set by a user
        /// and read back by programs.
        /// </summary>
        public static readonly AttributeTag UserData1               = (AttributeTag)219312128;               // [System.String]  A 32 char string that is displayed in the MAX RSE list. You can set this string to a value, and then extract this programmatically
        public static readonly AttributeTag UserData2               = (AttributeTag)219316224;               // [System.String]  A 32 char string that is displayed in the MAX RSE list. You can set this string to a value, and then extract this programmatically
        public static readonly AttributeTag PrimaryChangeLocked     = (AttributeTag)219320320;     // [System.Bool]    Indicates if the primary network interface (the interface first interrogated for determining the host name) may be changed.
        public static readonly AttributeTag PrimaryAdapterItemName  = (AttributeTag)219324416;  // [System.String]  Unique task bar item name of primary system adapter. Item names are found in "ncpa.cp"

        /// <summary>
        /// Disk0Total and Disk0Size share the tag 219291648, so both read the same attribute.
        /// </summary>
        public static readonly AttributeTag Disk0Total              = (AttributeTag)219291648;              // [System.Int64]   The size of the boot volume in bytes.
        /// <summary>
        /// Kept as an alias so older callers still compile, with a warning that points to the new
        /// name.
        /// </summary>
        [Obsolete("Disk0Size has been renamed to Disk0Total")]
        public static readonly AttributeTag Disk0Size               = (AttributeTag)219291648;              // [System.Int64]   The size of the drive in bytes.  On most targets, this is the size of the boot volume.  On LabVIEW Real-Time targets (Pharlap/Phar2) it is the amount of drive space dedicated to storing the operating system and user applications.  This value will be zero on targets that do not have a writeable drive.
        /// <summary>
        /// Disk0Free and Disk0SizeFree share the tag 219295744.
        /// </summary>
        public static readonly AttributeTag Disk0Free               = (AttributeTag)219295744;               // [System.Int64]   The amount of boot volume free space in bytes.
        [Obsolete("Disk0SizeFree has been renamed to Disk0Free")]
        public static readonly AttributeTag Disk0SizeFree           = (AttributeTag)219295744;               // [System.Int64]   The amount of drive free space in bytes.  On most targets, this is the number of free bytes on the boot volume.  On LabVIEW Real-Time targets (Pharlap/Phar2) it is the amount of unallocated space on the drive dedicated to storing the operating system and user applications.  This value will be 0 on targets that do not have a writable drive.
        public static readonly AttributeTag MemoryPhysTotal         = (AttributeTag)219480064;         // [System.Int64]   The amount of physical memory in bytes.
        public static readonly AttributeTag MemoryPhysFree          = (AttributeTag)219484160;          // [System.Int64]   The amount of free physical memory in bytes.
        /// <summary>
        /// Can be smaller than MemoryPhysFree when free memory is fragmented.
        /// </summary>
        public static readonly AttributeTag MemoryLargestBlock      = (AttributeTag)219488256;      // [System.Int64]   The size of the largest block of contiguous free physical memory in bytes.
        public static readonly AttributeTag MemoryVirtTotal         = (AttributeTag)219492352;         // [System.Int64]   The amount of virtual memory in bytes.
        public static readonly AttributeTag MemoryVirtFree          = (AttributeTag)219496448;          // [System.Int64]   The amount of free virtual memory in bytes.
        /// <summary>
        /// The tags from MemoryPhysTotal on step by 4096, except that 219500544 is skipped between
        /// MemoryVirtFree and this tag.
        /// </summary>
        public static readonly AttributeTag SystemConfigurationAccess = (AttributeTag)219504640; // [System.Bool]    Indicates if a network connection was successfully established between the system and this replicant
        public static readonly AttributeTag CurrentFilesystem       = (AttributeTag)219508736;       // [System.String]  The filesystem currently being used on the target. Generally this will be either "fat32" or "ntfs"
        public static readonly AttributeTag SupportedFilesystems    = (AttributeTag)219512832;    // [System.String]  Comma separated list of drive filesystems the target supports. Examples: "fat32" or "fat32,ntfs"
        public static readonly AttributeTag ImageDescription        = (AttributeTag)219516928;        // [System.String]  A string describing the image that the device is currently booting
        /// <summary>
        /// A UUID string, so compare it as text and do not parse it as a number.
        /// </summary>
        public static readonly AttributeTag ImageId                 = (AttributeTag)219521024;                 // [System.String]  The UUID for the image that the device is currently booting
        public static readonly AttributeTag ImageTitle              = (AttributeTag)219525120;              // [System.String]  A string repesenting the title of the image that the device is currently booting
        public static readonly AttributeTag ImageVersion            = (AttributeTag)219529216;            // [System.String]  A string representing the version of the image that the device is currently booting
        /// <summary>
        /// The three switch attributes below report switch states; this flag only says whether the
        /// device can have them written.
        /// </summary>
        public static readonly AttributeTag SupportsWritableDipSwitches = (AttributeTag)219533312; // [System.Bool]    Indicates if the device supports writable dip switches
        public static readonly AttributeTag UserDirectedSafeModeSwitch = (AttributeTag)219537408; // [System.Bool]    Indicates if the device has user directed safe mode dip switch set
        public static readonly AttributeTag ConsoleOutSwitch        = (AttributeTag)219541504;        // [System.Bool]    Indicates if the device has the console out dip switch set
        public static readonly AttributeTag IpResetSwitch           = (AttributeTag)219545600;           // [System.Bool]    Indicates if the device has the IP reset dip switch set
        #endregion // Not Modifiable Attributes
    }
}
