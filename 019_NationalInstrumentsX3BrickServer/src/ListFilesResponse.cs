using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class returns the collection of files from device and host.
    /// </summary>
    public class ListFilesResponse : BrickServerResponse
    {
        /// <summary>
        /// The list of files and folders found at the path and storage
        /// location requested. 
        /// </summary>
        public List<DeviceFileFolderInfo> FileList { get; set; }
        /// <summary>
        /// Is false when the listing was successfull. 
        /// </summary>
        public bool Error { get; set; }
    }
}
