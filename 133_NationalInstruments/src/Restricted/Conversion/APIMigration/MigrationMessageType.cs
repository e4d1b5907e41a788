using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// Type of diagnostic message produced when migrating
    /// </summary>
    internal enum MigrationMessageType
    {
        /// <summary>
        /// If a terminal is added on a new version of LabVIEW, which terminal affects the extensibility of calls from converted files
        /// </summary>
        PotentialTerminalAdded,

        /// <summary>
        /// If a terminal is removed on a new version of LabVIEW, which terminal affects the extensibility of calls from converted files
        /// </summary>
        PotentialTerminalRemoved,

        /// <summary>
        /// If a terminal has datatype changed on a new version of LabVIEW, which terminal affects the extensibility of calls from converted files
        /// </summary>
        PotentialTerminalChanged,

        /// <summary>
        /// If a file is missing in the classic file system
        /// </summary>
        MissingMatchedClassicFile,

        /// <summary>
        /// If more than one files are found in the classic file system
        /// </summary>
        MultipleMatchedClassicFile,

        /// <summary>
        /// If there are 2 or more files that map to the same converted file
        /// </summary>
        DuplicateConvertedFile,

        /// <summary>
        /// If failed to load and refine converted file
        /// </summary>
        FailToLoadConvertedFile,

        /// <summary>
        /// If failed to load and refine the matched classic file
        /// </summary>
        FailToLoadClassicFile,

        /// <summary>
        /// If failed to load the connector pane data from the corresponding file
        /// </summary>
        FailToLoadClassicConnectorPane,

        /// <summary>
        /// Applied when we try to migration properties or methods with poly vi dependent.
        /// </summary>
        LoadClassicPolyVIDependencies,

        /// <summary>
        /// Applied when we want to perform migration on a property or method from an instance of a poly VI.
        /// </summary>
        InstanceOfPolyVINotMigrated
    }
}
