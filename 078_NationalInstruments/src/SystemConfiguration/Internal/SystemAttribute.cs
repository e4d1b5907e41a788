/*
 * Gives names to the integer attribute identifiers for system-wide settings: state, DNS name,
 * locale and time, password protection and user data, the primary adapter, disk and memory
 * figures, file systems, image details and switches. All members are const ints compiled into
 * callers, so no state or call order is involved. The two obsolete members alias Disk0Total and
 * Disk0Free and give the same numbers. The values interleave with NetworkAttribute's, so any new
 * value must be checked against both classes.
 */
using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Contains a list of configuration constants used by internal instance of SC 
    /// </summary>
    internal static class SystemAttribute
    {
        internal const int StateString = 218169344;
        internal const int HaltOnIPFailure = 219156480;

        internal const int TcpFullDnsName = 219234304;

        internal const int ReservedBy = 219267072;

        internal const int CurrentLocale = 219271168;
        internal const int SupportedLocales = 219275264;
        internal const int CurrentTime = 219279360;
        internal const int TimeZone = 219283456;
        /// <summary>
        /// Listed with the time attributes, but its value lies between PrimaryAdapterItemName's and
        /// NetworkAttribute.AdapterType's.
        /// </summary>
        internal const int CurrentTimeOffset = 219328512;
        internal const int TimeZoneOlson = 219471872;

        internal const int PwdProtectResets = 219287552;

        internal const int UserData1 = 219312128;
        internal const int UserData2 = 219316224;

        internal const int PrimaryChangeLocked = 219320320;
        internal const int PrimaryAdapterItemName = 219324416;

        internal const int Disk0Total = 219291648;
        [Obsolete("Disk0Size has been renamed to Disk0Total")]
        internal const int Disk0Size = Disk0Total;

        internal const int Disk0Free = 219295744;
        [Obsolete("Disk0SizeFree has been renamed to Disk0Free")]
        internal const int Disk0SizeFree = Disk0Free;

        internal const int MemoryPhysTotal = 219480064;
        internal const int MemoryPhysFree = 219484160;
        internal const int MemoryLargestBlock = 219488256;
        internal const int MemoryVirtTotal = 219492352;
        internal const int MemoryVirtFree = 219496448;

        internal const int SystemConfigurationAccess = 219504640;

        internal const int CurrentFilesystem = 219508736;
        internal const int SupportedFilesystems = 219512832;

        internal const int ImageDescription = 219516928;
        internal const int ImageId = 219521024;
        internal const int ImageTitle = 219525120;
        internal const int ImageVersion = 219529216;
        
        internal const int SupportsWritableDipSwitches = 219533312;
        internal const int UserDirectedSafeModeSwitch = 219537408;
        internal const int ConsoleOutSwitch = 219541504;
        internal const int IpResetSwitch = 219545600;
    }
}
