using NationalInstruments.Enums;
using NationalInstruments.Localization.Enums;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    /// <summary>
    /// Types of operations that can be performed on a recorded file.
    /// </summary>
    [LocalizableEnum(typeof(CBSCommonResources))]
    public enum FileOperationType
    {
        /// <summary>
        /// Notifies that a file has been created in a base folder.
        /// </summary>
        FileCreated,

        /// <summary>
        /// Notifies that a file has been added to the project.
        /// </summary>
        FileAdded,

        /// <summary>
        /// Notifies that file has been deleted.
        /// </summary>
        FileDeleted,

        /// <summary>
        /// Notifies that a file has been removed from the project.
        /// </summary>
        FileRemovedFromProject,

        /// <summary>
        /// Notifies that a file has been renamed in FlexLogger (don't know if it has been renamed on the file-system)
        /// </summary>
        FileRenamed,

        /// <summary>
        /// Notifies that a file has been removed from the file system
        /// </summary>
        FileIsMissing,

        /// <summary>
        /// Notifies that a file has been recovered
        /// </summary>
        FileRecovered,

        /// <summary>
        /// Notifies that data has started recording to a file.
        /// </summary>
        RecordingStarted,

        /// <summary>
        /// Notifies that data has started exporting to a file.
        /// </summary>
        ExportingStarted,
        
        /// <summary>
        /// Notifies that a file operation has completed.
        /// </summary>
        OperationCompleted,

        /// <summary>
        /// Notifies that a file, temporary or real, has been captured.
        /// </summary>
        FileCaptured
	}
}
