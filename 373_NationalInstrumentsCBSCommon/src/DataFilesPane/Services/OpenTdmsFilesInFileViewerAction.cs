using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.DataFilesPane.Services
{
    /// <summary>
    /// Delegate for opening TDMS files in file viewer.
    /// </summary>
    /// <param name="programDataDirectory">Application data directory.</param>
    /// <param name="viewerTitle">File viewer title.</param>
    /// <param name="fileNames">The list of files which needs to be opened in viewer.</param>
    public delegate void OpenTdmsFilesInFileViewerAction(
        string programDataDirectory,
        string viewerTitle,
        IEnumerable<string> fileNames);
}
