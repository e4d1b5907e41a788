using System;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Event arguments for the <see cref="DataViewer.AutoGeneratingColumn"/> event.
    /// </summary>
    public class DataViewerAutoGeneratingColumnEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataViewerAutoGeneratingColumnEventArgs"/> class.
        /// </summary>
        /// <param name="propertyName">The name of the source property that is being bound to.</param>
        /// <param name="propertyType">The type of the source property that is being bound to.</param>
        /// <param name="column">The auto-generated data column.</param>
        public DataViewerAutoGeneratingColumnEventArgs(string propertyName, Type propertyType, DataViewerColumn column)
        {
            // Values are stored as given, with no null checks. Column has a setter, unlike
            // PropertyName and PropertyType, so a handler can put a different column object in its
            // place. Cancel starts as false.
            PropertyName = propertyName;
            PropertyType = propertyType;
            Column = column;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to cancel the column generation.
        /// </summary>
        /// <value>
        /// true to cancel the column generation; otherwise, false.
        /// </value>
        /// <remarks>
        /// If you should want to cancel the generation of the column,
        /// then you should set the Cancel member in your event handler to true,
        /// as well as remove it from the Columns to be displayed.
        /// Other parts of your event handler still run to completion.
        /// </remarks>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets or sets the auto-generated data column.
        /// </summary>
        public DataViewerColumn Column { get; set; }

        /// <summary>
        /// Gets the name of the source property that is being bound to.
        /// </summary>
        public string PropertyName { get; }

        /// <summary>
        /// Gets the type of the source property that is being bound to.
        /// </summary>
        public Type PropertyType { get; }
    }
}
