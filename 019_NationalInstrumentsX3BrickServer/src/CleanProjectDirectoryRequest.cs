using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Cleans the files from a specified directory.
    /// </summary>
    /// <remarks>
    /// <para>
    /// ProjectDirectory and list of FileNames can be null,
    /// in which case all projects (except active one) are removed
    /// </para>
    /// 
    /// <para>
    /// FileNames as null/empty deletes everything, but preserves the directories.
    /// </para>
    /// </remarks>
    public class CleanProjectDirectoryRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the name of the project directory.
        /// </summary>
        public String ProjectDirectory { get; set; }
        /// <summary>
        /// Gets or sets the storage location.
        /// </summary>
        public FileStorageLocation? StorageLocation { get; set; }
        /// <summary>
        /// Gets or sets the name of the files.
        /// </summary>
        public List<String> FileNames { get; set; }
    }
}
