using System;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services
{
    /// <summary>
    /// Defines an interface for classes that receive notifications about file operations.
    /// <remarks>This is an internal interface used to break a circular dependency with the IRecordedLocationManager interface.</remarks>
    /// </summary>
    internal interface IReceivesNotificationsOnFileOperations
    {
        /// <summary>
        /// Called when a new file has been created
        /// </summary>
        /// <param name="fullFileName">The full path of the file</param>
        void FileHasBeenCreated(string fullFileName);

        /// <summary>
        /// Called when a new file has been found in the folder.
        /// </summary>
        /// <param name="fullFileName">The full path of the file</param>
        /// <param name="fileCreationTime">The time the file was created</param>
        void FileHasBeenAdded(string fullFileName, DateTime fileCreationTime);

        /// <summary>
        /// This is to perform final cleanup of the file before we stop tracking it.
        /// </summary>
        /// <param name="fullFileName">full path to the file.</param>
        void FileHasBeenCompleted(string fullFileName);

        /// <summary>
        /// Called when the file is removed from the dashboard
        /// </summary>
        /// <param name="fullFileName">The full path to the file</param>
        void FileHasBeenRemovedFromProject(string fullFileName);

        /// <summary>
        /// Called when the file is deleted from disk
        /// </summary>
        /// <param name="fullFileName">The full path of the file</param>
        void FileHasBeenDeleted(string fullFileName);

        /// <summary>
        /// Called when the file is renamed 
        /// </summary>
        /// <param name="fullFileName">The original full path for the file</param>
        /// <param name="newFileName">The new name of the file</param>
        void FileHasBeenRenamed(string fullFileName, string newFileName);

        /// <summary>
        /// Called when the file is recovered
        /// </summary>
        /// <param name="fullFileName">the full path of the file</param>
        void FileHasBeenRecovered(string fullFileName);

        /// <summary>
        /// Called when a file is missing
        /// </summary>
        /// <param name="fullFileName">the full path of the file</param>
        void FileIsMissing(string fullFileName);

        /// <summary>
        /// Clears all existing information to begin watching a new folder.
        /// </summary>
        void Clear();
    }
}
