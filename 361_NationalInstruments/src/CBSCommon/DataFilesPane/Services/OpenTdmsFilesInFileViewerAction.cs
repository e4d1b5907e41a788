using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.DataFilesPane.Services
{
	/// <summary >
	/// Action for opening tdms files
	/// </summary>
	/// <param name="programDataDirectory">The programdata directory.</param>
	/// <param name="viewerTitle">The current title of the viewer.</param>
	/// <param name="fileNames">read-only tdms files to show in the viewer</param>
	public delegate void OpenTdmsFilesInFileViewerAction(
		string programDataDirectory,
		string viewerTitle,
		IEnumerable<string> fileNames);
}
