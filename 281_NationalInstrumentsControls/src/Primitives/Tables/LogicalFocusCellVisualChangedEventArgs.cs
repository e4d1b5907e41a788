using System;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides information about the <see cref="TabularGrid.LogicalFocusVisualChanged"/> event.
    /// </summary>
    public sealed class LogicalFocusCellVisualChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of the <see cref="LogicalFocusCellVisualChangedEventArgs"/> class.
        /// </summary>
        /// <param name="logicalFocusCell">The logical focus cell.</param>
        /// <param name="logicalFocusCellIndex">The <see cref="TableIndex"/> of the logical focus cell.</param>
        /// <param name="sourceTemplate">The template the logical focus cell was loaded with.</param>
        public LogicalFocusCellVisualChangedEventArgs(FrameworkElement logicalFocusCell, TableIndex logicalFocusCellIndex, DataTemplate sourceTemplate)
        {
            // Setters are private and assigned only here, so every handler of one raise sees the
            // same cell, index and template. Nothing is checked, so a null cell or template passes
            // through as given.
            LogicalCellFocus = logicalFocusCell;
            LogicalCellFocusIndex = logicalFocusCellIndex;
            SourceTemplate = sourceTemplate;
        }

        /// <summary>
        /// The logical focus cell.
        /// </summary>
        public FrameworkElement LogicalCellFocus { get; private set; }

        /// <summary>
        /// The logical focus index.
        /// </summary>
        public TableIndex LogicalCellFocusIndex { get; private set; }

        /// <summary>
        /// The DataTemplate used for loading the logical focus cell.
        /// </summary>
        public DataTemplate SourceTemplate { get; private set; }
    }
}
