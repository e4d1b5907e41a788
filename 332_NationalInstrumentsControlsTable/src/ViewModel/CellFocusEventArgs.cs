using System;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// The args for the EventHandlers for NotifyCellFocusChanged
    /// </summary>
    public class CellFocusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the new cell index
        /// </summary>
        public Tuple<int, int> CellIndex { get; set; }
    }
}
