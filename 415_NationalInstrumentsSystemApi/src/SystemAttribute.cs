using System;
using System.Linq;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Defines oft-used system attribute tags.
    /// </summary>
    public static class SystemAttribute
    {
        /// <summary>
        /// Reports the current state of this device.
        /// </summary>
        public readonly static AttributeTag StateString = new AttributeTag(218169344, PropertyType.UnicodeString);

        /// <summary>
        /// Causes a device to halt when an unrecoverable IP address failure occurs.
        /// </summary>
        public readonly static AttributeTag HaltOnIPFailure = new AttributeTag(219156480, PropertyType.Bool);

        /// <summary>
        /// Full DNS name for the system.
        /// </summary>
        public readonly static AttributeTag TcpFullDnsName = new AttributeTag(219234304, PropertyType.UnicodeString);

        /// <summary>
        /// Indicates whether the system is reserved and by what application, if so.
        /// </summary>
        public readonly static AttributeTag ReservedBy = new AttributeTag(219267072, PropertyType.UnicodeString);

        /// <summary>
        /// The current system locale.
        /// </summary>
        public readonly static AttributeTag CurrentLocale = new AttributeTag(219271168, PropertyType.UnicodeString);

        /// <summary>
        /// A comma-delimited list of locales the system supports.
        /// </summary>
        public readonly static AttributeTag SupportedLocales = new AttributeTag(219275264, PropertyType.UnicodeString);

        /// <summary>
        /// Current system time, in standard timestamp format.
        /// </summary>
        public readonly static AttributeTag CurrentTime = new AttributeTag(219279360, PropertyType.Timestamp);

        /// <summary>
        /// System time zone.
        /// </summary>
        public readonly static AttributeTag TimeZone = new AttributeTag(219283456, PropertyType.UnicodeString);

        /// <summary>
        /// Current time offset, in seconds, taking into account the local time zone and any daylight
        /// saving time adjustments.
        /// </summary>
        public readonly static AttributeTag CurrentTimeOffset = new AttributeTag(219328512, PropertyType.Int);

        /// <summary>
        /// Current time zone in Olson format. Examples
        /// of this format are "Etc/GMT+2" and "America/Los_Angeles".
        /// </summary>
        public readonly static AttributeTag TimeZoneOlson = new AttributeTag(219471872, PropertyType.UnicodeString);

        /// <summary>
        /// Indicates whether resets are protected by the password.
        /// </summary>
        public readonly static AttributeTag PwdProtectResets = new AttributeTag(219287552, PropertyType.Bool);

        /// <summary>
        /// First user data available for storage.
        /// </summary>
        public readonly static AttributeTag UserData1 = new AttributeTag(219312128, PropertyType.UnicodeString);

        /// <summary>
        /// Second user data available for storage.
        /// </summary>
        public readonly static AttributeTag UserData2 = new AttributeTag(219316224, PropertyType.UnicodeString);

        /// <summary>
        /// A change to the network configuration of the primary network adapter has been locked.
        /// Only applicable for Network Adapters.
        /// </summary>
        public readonly static AttributeTag PrimaryChangeLocked = new AttributeTag(219320320, PropertyType.Bool);

        /// <summary>
        /// Gives the name of the network adapter on the system that is considered the primary network
        /// adapter.
        /// </summary>
        public readonly static AttributeTag PrimaryAdapterItemName = new AttributeTag(219324416, PropertyType.UnicodeString);

        /// <summary>
        /// Total hard drive size, in bytes.
        /// </summary>
        public readonly static AttributeTag Disk0Total = new AttributeTag(219291648, PropertyType.Double);

        /// <summary>
        /// Total hard drive size, in bytes.
        /// </summary>
        [Obsolete("Disk0Size has been renamed to Disk0Total")]
        public readonly static AttributeTag Disk0Size = new AttributeTag(219291648, PropertyType.Double);

        /// <summary>
        /// Remaining hard drive space, in bytes.
        /// </summary>
        public readonly static AttributeTag Disk0Free = new AttributeTag(219295744, PropertyType.Double);

        /// <summary>
        /// Remaining hard drive space, in bytes.
        /// </summary>
        [Obsolete("Disk0SizeFree has been renamed to Disk0Free")]
        public readonly static AttributeTag Disk0SizeFree = new AttributeTag(219295744, PropertyType.Double);

        /// <summary>
        /// Provides the total physical memory of the system.
        /// </summary>
        public readonly static AttributeTag MemoryPhysTotal = new AttributeTag(219480064, PropertyType.Double);

        /// <summary>
        /// Provides the amount of free physical memory on the system.
        /// </summary>
        public readonly static AttributeTag MemoryPhysFree = new AttributeTag(219484160, PropertyType.Double);

        /// <summary>
        /// Size of the largest contiguous physical memory block (in bytes) on the system.
        /// </summary>
        public readonly static AttributeTag MemoryLargestBlock = new AttributeTag(219488256, PropertyType.Double);

        /// <summary>
        /// Provides the total amount of virtual memory on the system (including page file)
        /// </summary>
        public readonly static AttributeTag MemoryVirtTotal = new AttributeTag(219492352, PropertyType.Double);

        /// <summary>
        /// Provides the amount of available virtual memory on the system.
        /// </summary>
        public readonly static AttributeTag MemoryVirtFree = new AttributeTag(219496448, PropertyType.Double); 
    
        /// <summary>
        /// Indicates whether or not the system configuration is accessible, which may require entry of
        /// the ADE password.
        /// </summary>
        public readonly static AttributeTag SystemConfigurationAccess = new AttributeTag(219504640, PropertyType.UnsignedInt);

        /// <summary>
        /// Returns the file system for the OS.
        /// </summary>
        public readonly static AttributeTag CurrentFilesystem = new AttributeTag(219508736, PropertyType.UnicodeString);

        /// <summary>
        /// Reports the file systems available on the system.
        /// </summary>
        public readonly static AttributeTag SupportedFilesystems = new AttributeTag(219512832, PropertyType.UnicodeString);

        /// <summary>
        /// The OS image's description, if any.
        /// </summary>
        public readonly static AttributeTag ImageDescription = new AttributeTag(219516928, PropertyType.UnicodeString);

        /// <summary>
        /// The OS image's unique ID.
        /// </summary>
        public readonly static AttributeTag ImageId = new AttributeTag(219521024, PropertyType.UnicodeString);

        /// <summary>
        /// The OS image's title, if any.
        /// </summary>
        public readonly static AttributeTag ImageTitle = new AttributeTag(219525120, PropertyType.UnicodeString);

        /// <summary>
        /// The OS image's version, if any.
        /// </summary>
        public readonly static AttributeTag ImageVersion = new AttributeTag(219529216, PropertyType.UnicodeString);

        /// <summary>
        /// Indicates that writable DIP switches are present.
        /// </summary>
        public readonly static AttributeTag SupportsWritableDipSwitches = new AttributeTag(219533312, PropertyType.Bool);

        /// <summary>
        /// Indicates that the user has directed the device to boot into safemode.
        /// </summary>
        public readonly static AttributeTag UserDirectedSafeModeSwitch = new AttributeTag(219537408, PropertyType.Bool);

        /// <summary>
        /// Indicates that console output is enabled.
        /// </summary>
        public readonly static AttributeTag ConsoleOutSwitch = new AttributeTag(219541504, PropertyType.Bool);

        /// <summary>
        /// Indicates that the device will reset its Ethernet port's IP address to factory defaults 
        /// on the next reboot.
        /// </summary>
        public readonly static AttributeTag IpResetSwitch = new AttributeTag(219545600, PropertyType.Bool);

        /// <summary>
        /// Version of the safemode system image.
        /// </summary>
        public readonly static AttributeTag SafeModeVersion = new AttributeTag(219676672, PropertyType.UnicodeString);

        /// <summary>
        /// Indicates the mode safemode entered.
        /// </summary>
        public readonly static AttributeTag BootFlow = new AttributeTag(219680768, PropertyType.UnicodeString);
    }

    /// <summary>
    /// Converts system timestamps, given as four 32-bit values, to/from DateTime.
    /// </summary>
    internal class SysTimestampHelper
    {
        /// <summary>
        /// This constant is 2^64 minus the seconds from 0001-01-01 to 1904-01-01 (60,052,752,000).
        /// Unsigned arithmetic wraps modulo 2^64, so subtracting it adds that offset and adding it
        /// subtracts the offset.
        /// </summary>
        private const ulong offsetBetween0001And1904 = 18446744013656799616UL;
        /// <summary>
        /// DateTime ticks are 100 ns, so there are 10,000,000 ticks per second.
        /// </summary>
        private const ulong ticksConversionUnit = 10000000;

        /// <summary>
        /// Convert a system timestamp to DateTime.
        /// </summary>
        public static DateTime ConvertTimestampUTC(UInt32 t1, UInt32 t2, UInt32 t3, UInt32 t4)
        {
            // Check for uninitialized date
            if (t1 == 0 && t2 == 0 && t3 == 0 && t4 == 0)
                return DateTime.MinValue;

            // Convert seconds to ticks:
            UInt64 secondsSince1904 = ((UInt64)t4 << 32) | (UInt64)t3;
            // Because of the wraparound, this adds 60,052,752,000. A timestamp of 0 seconds since
            // 1904 becomes 1904-01-01 as seconds since year 1.
            UInt64 secondsSince1AD = secondsSince1904 - offsetBetween0001And1904;

            // Convert fraction to ticks:
            UInt64 fraction = ((UInt64)t2 << 32) | (UInt64)t1;
            // t2:t1 is a 64-bit binary fraction of a second. For example, 2^63 gives 0.5 s, which
            // is 5,000,000 ticks.
            double fractionAsDouble = Math.Pow(2, -64) * fraction;

            // Compute total ticks; the whole seconds stay integral, so no tick is lost to double
            // rounding:
            long ticks = (long)(secondsSince1AD * ticksConversionUnit) + (long)(fractionAsDouble * 10000000.0);

            // Timestamps whose tick count falls outside the DateTime range land here.
            try
            {
                // The DateTime constructor rejects ticks below zero or above
                // DateTime.MaxValue.Ticks with ArgumentOutOfRangeException, which the catch below
                // handles as an ArgumentException.
                return new DateTime(ticks, DateTimeKind.Utc);
            }
            catch (ArgumentException e)
            {
                // Callers see a FormatException for out-of-range timestamps rather than an
                // argument error, and the original error is kept as the inner exception.
                throw new FormatException("Cannot convert to DateTime", e);
            }
        }

        /// <summary>
        /// Convert DateTime to system timestamp.
        /// </summary>
        public static UInt32[] ConvertTimestampUTC(DateTime dt)
        {
            // Check for uninitialized date
            if (dt == DateTime.MinValue)
                return new UInt32[4];

            // A DateTime of Unspecified kind is treated as local time by ToUniversalTime, so its
            // value is shifted by the local offset.
            long ticks = dt.ToUniversalTime().Ticks;

            // Deal with integer part:
            UInt64 secondsSince1AD = (UInt64)ticks / ticksConversionUnit;
            // Because of the wraparound, this subtracts 60,052,752,000, giving seconds since
            // 1904-01-01.
            UInt64 secondsSince1904 = secondsSince1AD + offsetBetween0001And1904;

            // Deal with fraction:
            double ticksRemaining = (double)(ticks - (long)(secondsSince1AD * ticksConversionUnit));
            // The remainder is below 10,000,000 ticks, so the fraction of a second is in the range
            // [0, 1).
            double fractionSeconds = ticksRemaining / 10000000.0;
            // The fraction scales to a 64-bit binary fraction, so 0.25 s gives 2^62. Because the
            // value is below 1, the result fits in a UInt64.
            UInt64 fraction = (UInt64)(Math.Pow(2, 64) * fractionSeconds);

            {
                // Words go in the same order the reading overload takes them: element 0 holds the
                // low fraction word and element 3 the high seconds word. This keeps a round trip
                // symmetric.
                UInt32[] msg = new UInt32[4];
                msg[3] = (UInt32)(secondsSince1904 >> 32);
                msg[2] = (UInt32)(secondsSince1904);
                msg[1] = (UInt32)(fraction >> 32);
                msg[0] = (UInt32)(fraction);
                return msg;
            }
        }
    }
}
