using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    /// <summary>
    /// Defines an interface for the RecordedLocationManager, which is reponsible for maintaining 
    /// information about folder structure of a Session.  This allows for centralized file management.
    /// </summary>
    public interface IRecordedLocationManager
    {
        /// <summary>
        /// Gets dictionary of all detected files from base folders, including dates.
        /// </summary>
        IDictionary<string, DateTime> FilePathsAndCreationTime { get; }

        /// <summary>
        /// Gets the paths of the base folders.
        /// </summary>
        IEnumerable<string> BaseFolderPaths { get; }

        /// <summary>
        /// Adds the folder as a base folder to the RecordedFileManager and performs anything else
        /// deemed necessary.
        /// </summary>
        /// <param name="folder">The path of the folder to be added.</param>
        void AddBaseFolder(string folder);

        /// <summary>
        /// Removes the folder as a baseFolder from the RecordedFileManager
        /// </summary>
        /// <param name="folder">The path of the folder to be removed.</param>
        void RemoveBaseFolder(string folder);

        /// <param name="path">path of the file to add.</param>
        /// <param name="fileCreationTime"> the time that the file was created</param>
        void AddFile(string path, DateTime fileCreationTime);

        /// <param name="path">path of the file to remove</param>
        void RemoveFile(string path);
    }
}
