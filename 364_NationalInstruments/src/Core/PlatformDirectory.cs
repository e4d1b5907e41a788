using System;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class that contains various directory functions for CurrentDirectory
    /// </summary>
    public static class PlatformDirectory
    {
        /// <summary>
        /// Gets or sets if the current directory of the running process shall be modified or not.
        /// This property should be set on application level, default behavior is to set the current directory.
        /// Custom Host like RunTime do not want the directory set.
        /// </summary>
        public static bool DisableDirectorySupport { get; set; }

        /// <summary>
        /// Sets the current working directory.
        /// </summary>
        /// <param name="path"> the directory to set as the new current working directory for this set of projects.</param>
        public static void SetCurrentDirectory(string path)
        {
            // We don't want to break anyone if they call this API more than once; ok to silently accept the failure.
            if (!DisableDirectorySupport && !string.IsNullOrEmpty(path))
            {
                // The path is already known to be non-null and non-empty here, so only failures
                // from the platform call itself reach the handler below.
                try
                {
                    // Exceptions that ShouldExceptionBeCaught rejects still propagate; only the
                    // ones it accepts are swallowed, leaving the previous directory in place.
                    LongPathDirectory.SetCurrentDirectory(path);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Unable to set current directory. This is the same as no-op on success.
                }
            }
        }
    }
}
