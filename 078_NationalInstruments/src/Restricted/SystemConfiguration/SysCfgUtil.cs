using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    static class SysCfgUtil
    {
        static readonly DateTime DotNetEpoch = new DateTime(1, 1, 1);
        /// <summary>
        /// Offset from the .NET tick origin to the Unix epoch: 719,162 days, that is
        /// 621,355,968,000,000,000 ticks.
        /// </summary>
        static readonly TimeSpan CTimeEpochOffset = new DateTime(1970, 1, 1) - DotNetEpoch;
        public const int DefaultStringSize = 1024;

        /// <summary>
        /// str must be non-zero, because PtrToStringUni returns null for zero and Replace would
        /// throw. The native string is freed after copying, so str must not be used afterwards. A
        /// bare newline becomes Environment.NewLine.
        /// </summary>
        public static string MarshalStringAndFree(IntPtr str)
        {
            string ret = Marshal.PtrToStringUni(str);
            ret = ret.Replace("\n", Environment.NewLine);
            NativeMethods.NISysCfgFreeDetailedString(str);
            return ret;
        }

        /// <summary>
        /// CviTime.MinValue maps straight to DateTime.MinValue and skips the native conversion.
        /// Results are DateTimeKind.Utc.
        /// </summary>
        public static DateTime ConvertToDateTime(SessionHandle sessionHandle, CviTime cviTime)
        {
            // need to special case this or ConvertFromTimestamp won't be able to convert it
            if (cviTime == CviTime.MinValue)
            {
                return DateTime.MinValue;
            }

            // try to convert the real time & catch any exceptions that we know of
            ulong actualSeconds;
            double actualFraction;

            ExceptionBuilder.CheckErrorAndThrow(
                NativeMethods.NISysCfgValuesFromTimestamp(
                                                    ref cviTime,
                                                    out actualSeconds,
                                                    out actualFraction));
             
            // That is converting seconds to ticks, and then converting the fraction of a second
            //  to ticks.
            var secondsTicks = (long)actualSeconds * TimeSpan.TicksPerSecond;
            // Example: 1,000,000,000 seconds and a fraction of 0.5 give 10,000,000,000,000,000
            // plus 5,000,000 ticks. Parts of a tick below 100 ns are truncated.
            var fractionTicks = (long)(actualFraction * TimeSpan.TicksPerSecond);
            // A sum beyond DateTime.MaxValue is rethrown as SystemConfigurationException, with the
            // ArgumentOutOfRangeException as its inner exception.
            try
            {
                // We have to use seconds :(
                return new DateTime(secondsTicks + fractionTicks, DateTimeKind.Utc) + CTimeEpochOffset;
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Converting it from 64 bit C epoch time to .NET DateTime can cause 
                // out of range exceptions.
                ExceptionBuilder.CheckErrorAndThrow(-2147220609, sessionHandle, e);

                // Unreachable, but compiler doesn't know this. 
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Kind is ignored and the ticks are read as UTC. DateTime.MinValue maps back to
        /// CviTime.MinValue, so the sentinel survives a round trip.
        /// </summary>
        public static CviTime ConvertToCviTime(DateTime dateTime)
        {
            // need to do a forward mapping from [DateTime.MinValue, DateTime.MaxValue)
            //  to [CviTime.MinValue, CviTime.MaxValue). The actual value will be off since its
            //      at the limits of the range, but that should be ok. 
            if (dateTime == DateTime.MinValue)
                return CviTime.MinValue;

            CviTime cviTime;
            // Example: ticks 621,355,968,015,000,000 give 62,135,596,801.5 seconds. Subtracting
            // the offset leaves 1.5, which the cast truncates to 1.
            ulong actualSeconds = (ulong)(dateTime.Ticks / (double)TimeSpan.TicksPerSecond - CTimeEpochOffset.TotalSeconds);
            // For the same ticks the remainder is 5,000,000, which gives a fraction of 0.5.
            double actualFraction = (dateTime.Ticks % TimeSpan.TicksPerSecond) / (double)TimeSpan.TicksPerSecond;

            ExceptionBuilder.CheckErrorAndThrow(
                NativeMethods.NISysCfgTimestampFromValues(
                                                            actualSeconds,
                                                            actualFraction,
                                                            out cviTime));
            return cviTime;
        }
    }
}
