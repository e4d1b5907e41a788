using System;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    /// <summary>
    /// Provides data for the opearation event type.
    /// </summary>
    public class ProjectOperationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the type of the file operation
        /// </summary>
        public ProjectOperationType OperationType { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectOperationEventArgs"/> class.
        /// </summary>
        public ProjectOperationEventArgs(ProjectOperationType operationType)
        {
            // Only ProjectClosed is handled by the listener.
            OperationType = operationType;
        }
    }

    /// <summary>
    /// Provides data for the opearation event type.
    /// </summary>
    public class FileOperationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the type of the file operation
        /// </summary>
        public FileOperationType OperationType { get; }

        /// <summary>
        /// Gets the file name operation about
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets the file creation
        /// </summary>
        public DateTime FileCreationTime { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOperationEventArgs"/> class.
        /// </summary>
        public FileOperationEventArgs(FileOperationType operationType, string fileName)
        {
            // FileCreationTime keeps its default here.
            OperationType = operationType;
            FileName = fileName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOperationEventArgs"/> class.
        /// </summary>
        public FileOperationEventArgs(FileOperationType operationType, string fileName, DateTime fileCreationTime)
        {
            OperationType = operationType;
            FileName = fileName;
            FileCreationTime = fileCreationTime;
        }
    }

    /// <summary>
    /// Provides data for the opearation event type.
    /// </summary>
    public class RenamedFileOperationEventArgs : FileOperationEventArgs
    {
        /// <summary>
        /// Gets the file name operation about
        /// </summary>
        public string OldFileName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RenamedFileOperationEventArgs"/> class.
        /// </summary>
        public RenamedFileOperationEventArgs(FileOperationType operationType, string fileName, string oldFileName) : base(operationType, fileName)
        {
            OldFileName = oldFileName;
        }
    }
}
