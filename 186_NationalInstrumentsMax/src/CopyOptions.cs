using System;

namespace NationalInstruments.Max
{
    /// <summary>
    /// Specifies options for how and when MAX configuration is copied.
    /// </summary>
    [FlagsAttribute]
    public enum CopyOptions
    {
        /// <summary>
        /// No options specified, defaults to replacing the configuration in the
        /// destination, maximum compression, no custom files, supports all copy modes,
        /// and does not fail on any errors except destination is file existence error.
        /// This frees up the CopyOptions to be used to specify other, non
        /// default behavior by combining one or more other enums bitwise.
        /// </summary>
        Default = 0,

        /// <summary>
        /// If there are no items to copy, then fail.
        /// </summary>
        FailIfNoItemsToCopy = 4096,

        /// <summary>
        /// If the destination is a file and it exists, then fail.
        /// </summary>
        FailIfOverwritingFile = 32768,

        /// <summary>
        /// If overwriting existing data, then fail.
        /// </summary>
        FailIfOverwritingData = 65536,

        /// <summary>
        /// If there are devices in destination that are not in source, then fail.
        /// </summary>
        FailIfOverwritingDevice = 131072,

        /// <summary>
        /// If there are any warning level conflicts, then fail.
        /// </summary>
        FailIfWarningConflicts = 262144,

        /// <summary>
        /// If there are files in source not installed in destination, then fail.
        /// </summary>
        FailIfOrphanFiles = 524288,

        /// <summary>
        /// Replaces the destination configuration with the source.
        /// </summary>
        ReplaceDestination = 1048576
    };
}
