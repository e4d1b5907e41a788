using System;
using System.Runtime.Versioning;

namespace NationalInstruments.Core
{
    /// <summary> Helper members relating to the identity of the current platform. </summary>
    public static class OSPlatformHelper
    {
        /// <summary> "windows7.0" </summary>
        public const string Windows = "windows7.0";

        /// <summary> Asserts that the current platform is based on a Windows kernel.</summary>
        /// <param name="message">Optional. The message added to the <see cref="PlatformNotSupportedException"/>
        ///  if <see cref="IsPlatformWindows()"/> returns false.</param>
        /// <exception cref="PlatformNotSupportedException">
        ///  Thrown when <see cref="IsPlatformWindows()"/> is false.
        /// </exception>
        public static void AssertPlatformIsWindows(string message = null)
        {
            // Always passes in this build, since IsPlatformWindows is hard-coded to true.
            if (!IsPlatformWindows())
            {
                // A null message falls back to the default text; an empty string is used as given.
                throw new PlatformNotSupportedException(message ?? "API is only supported on Windows.");
            }
        }

        /// <summary>
        /// Indicates whether the current platform is based on a Windows kernel.
        /// </summary>
        /// <value> Always `true` for this build. </value>
        [SupportedOSPlatformGuard(Windows)]
        public static bool IsPlatformWindows()
        {
            return true;
        }
    }
}
