using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;
using NationalInstruments.Composition;

namespace NationalInstruments.CBSCommon.DataFilesPane.Services
{
    // Written new (declared in no part; the data files pane's "open in file viewer" command calls it): opens the selected
    // files in the program the system opens their kind of file with.

    /// <summary>
    /// Opens data files in the system's file viewer.
    /// </summary>
    public static class FileViewerService
    {
        /// <summary>Opens each file of the items in the program the system opens its kind of file with.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="items">The data files pane's items of the files.</param>
        public static void OpenFilesInFileViewer(ICompositionHost host, IEnumerable<DataFilesPaneListViewItemViewModel> items)
        {
            foreach (var item in items)
            {
                Process.Start(new ProcessStartInfo(item.FullFileName) { UseShellExecute = true });
            }
        }
    }
}
