using System;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// How external function calls are converted.
    /// </summary>
    public enum ExternalFunctionConversionMode
    {
        ToSharedLibraryMethodCall = 0,
        ToIntermediateCallLibraryNode = 1,
    }

    /// <summary>
    /// Result of loading a classic file.
    /// </summary>
    public enum LoadResult
    {
        /// <summary>
        /// The explicit values fix each result's numeric meaning; Unknown = 0 is also the default
        /// of an uninitialized value.
        /// </summary>
        Unknown = 0,
        Success = 1,
        FileNotFound = 2,
        ParseFailure = 3,
        ArchiveParseFailure = 4,
        UnsupportedVersion = 5,
        FormatNotSupported = 6,
        SubFileTypeNotSupported = 7,
        PasswordProtected = 8,
        LibraryPasswordMismatch = 9,
        LicensedFile = 10,
        MD5HashingForbidden = 11,
    }

    /// <summary>
    /// Disk layout of the conversion output.
    /// </summary>
    [Serializable]
    [Obsolete("This enum is no longer relevant, now that conversion only has one algorithm for determining disk layout.", false)]
    public enum OutputStructure
    {
        /// <summary>
        /// Obsolete but kept, and not as an error, so that existing code and serialized values
        /// still compile and load.
        /// </summary>
        Hybrid = 0,
        Flat = 1,
        Full = 2,
        ProjectTree = 3,
    }

    /// <summary>
    /// Phase reported by <see cref="IReportStatus"/>.
    /// </summary>
    public enum ReportStatusPhase
    {
        Parsing = 0,
        OutputVI = 1,
        Project = 2,
        /// <summary>
        /// Not a phase but a count of the phases before it; it must stay last and equal their
        /// number.
        /// </summary>
        NumberOfPhases = 3,
    }

    /// <summary>
    /// How VIs are converted.
    /// </summary>
    public enum VIConversionMode
    {
        Auto = 0,
        Both = 1,
    }
}
