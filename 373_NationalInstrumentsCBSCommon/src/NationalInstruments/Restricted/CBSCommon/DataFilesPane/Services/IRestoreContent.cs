using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services
{
    /// <summary>
    /// This interface is implemented by all adornments attached to the file system shape in dashboard that acts as the base folder for the session.
    /// <remarks>This is an internal interface.</remarks>
    /// </summary>
    internal interface IRestoreContent
    {
        /// <summary>
        /// This function is called to restore the content to the file system adornment.  It's implemented by the waveform chart
        /// and all other widgets that want to participate.  The widgets are responsible to load the metadata from the file and populate the contained source pins
        /// with the information it contains.  So, after all the restore content has been called the project should be built in the file system adornment.
        /// </summary>
        /// <param name="files">The dictionary of data files.</param>
        void RestoreFiles(IDictionary<string, DateTime> files);
    }
}
