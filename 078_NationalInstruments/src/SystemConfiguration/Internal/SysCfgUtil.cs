using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// SysCfg session helper functions.
    /// </summary>
    internal static class SysCfgUtil
    {
        /// <summary>
        /// Default string size
        /// </summary>
        public const int DefaultStringSize = 1024;

        #region Marshalling Utilities

        /// <summary>
        /// Marshals the string and free.
        /// </summary>
        /// <param name="str">The STR.</param>
        /// <returns>String value</returns>
        public static string MarshalStringAndFree(IntPtr str)
        {
            // Throws NullReferenceException on the Replace below if the native side returned a
            // null pointer.
            string messageValue = System.Runtime.InteropServices.Marshal.PtrToStringUni(str);

            // Replace my newlines with System.Environment.NewLine
            messageValue = messageValue.Replace("\n", System.Environment.NewLine);

            // Freed only after copying into a managed string; freeing first would read released
            // memory.
            NativeMethods.NISysCfgFreeDetailedString(str);

            return messageValue;
        }

        #endregion Marshalling Utilities

        #region Time Utilities

        private static readonly DateTime DotNetEpoch = new DateTime(1, 1, 1);
        /// <summary>
        /// Distance from 0001-01-01 to 1970-01-01, used to move between Unix-style seconds and
        /// DateTime ticks.
        /// </summary>
        private static readonly TimeSpan CTimeEpochOffset = new DateTime(1970, 1, 1) - DotNetEpoch;

        /// <summary>
        /// Converts from CVI's value type CVITime to a typesafe .NET DateTime struct.
        /// </summary>
        /// <param name="cviTime">The CVI time.</param>
        /// <returns>Converted value</returns>
        public static DateTime ConvertToDateTime(CviTime cviTime)
        {
            ulong cSeconds;
            double fractionalSeconds;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgValuesFromTimestamp(ref cviTime, out cSeconds, out fractionalSeconds));
            // One tick is 100 ns, so seconds times 10,000,000 gives ticks; for example 1.5 s
            // becomes 15,000,000 ticks before the 1970 offset is added.
            return new DateTime(10_000_000 * (long)cSeconds + (long)(fractionalSeconds*1.0E+7)) + CTimeEpochOffset;
        }

        /// <summary>
        /// Converts from a .NET type DateTime to a CVI value type CVITime.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>CVI time value</returns>
        public static CviTime ConvertToCviTime(DateTime dateTime)
        {
            CviTime cviTime;
            // Ticks are divided as a double, so the truncating ulong cast drops the fraction;
            // dates before 1970 give a negative value whose conversion to ulong is not meaningful.
            ulong seconds = (ulong)(dateTime.Ticks / 1.0E+7 - CTimeEpochOffset.TotalSeconds); 
            // The leftover ticks below one second, as a fraction in [0, 1); for example 12,345,678
            // ticks leaves 2,345,678, giving 0.2345678.
            double fractionalSeconds = dateTime.Ticks % 1.0E+7 / 1.0E+7;
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgTimestampFromValues(seconds, fractionalSeconds, out cviTime));
            return cviTime;
        }

        #endregion Time Utilities
    }
}
