using System;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Event args used for signaling a change in the label of a SctRowViewModel
    /// </summary>
    public sealed class RowColumnValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The SctRowViewModel that is being notified
        /// </summary>
        public SctRowViewModel RowViewModel { get; private set; }

        /// <summary>
        /// The DataColumn that specifies which manipulation in the RowViewModel is notified
        /// </summary>
        public IDataColumn DataColumn { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rowViewModel">The row that is being notified</param>
        /// <param name="column">The column that specifies which manipulation in the RowViewModel (or ViewModelBase) is notified</param>
        public RowColumnValueChangedEventArgs(SctRowViewModel rowViewModel, IDataColumn column)
        {
            // Both values are stored as given, with no null check, and cannot change after
            // construction because the setters are private.
            RowViewModel = rowViewModel;
            DataColumn = column;
        }
    }
}
