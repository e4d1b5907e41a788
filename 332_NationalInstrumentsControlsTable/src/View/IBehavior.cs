using System;
using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Defines what each behavior class requires from its corresponding table or data grid class.
    /// </summary>
    public interface IBehavior
    {
        /// <summary>
        /// The last time a mouse was clicked on the DataGrid.
        /// </summary>
        DateTime LastClickTime { get; set; }

        /// <summary>
        /// True if the last click was determined to be a double click.
        /// </summary>
        bool WasDoubleClick { get; set; }
    }
}
