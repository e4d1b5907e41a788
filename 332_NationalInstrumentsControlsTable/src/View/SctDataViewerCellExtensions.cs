using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Contains methods for dealing with SCT DataViewer cells
    /// </summary>
    public static class SctDataViewerCellExtensions
    {
        /// <summary>
        /// Gets the global row index of this cell
        /// </summary>
        public static int GetGlobalRowIndex(this ICell cell)
        {
            // This requires SctGroupViewModel to be non-null. A LocalRowIndex of -1, as on a
            // header, is passed on unchecked.
            return cell.SctGroupViewModel.LocalToGlobalIndex(cell.LocalRowIndex);
        }
    }
}
