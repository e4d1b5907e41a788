using System;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The data of <see cref="DataGrid.AutoGeneratingColumn"/>: a handler may replace the column made for a property or cancel it.
    /// </summary>
    public class DataGridAutoGeneratingColumnEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="DataGridAutoGeneratingColumnEventArgs"/> class.</summary>
        public DataGridAutoGeneratingColumnEventArgs(string propertyName, Type propertyType, DataGridColumn column)
        {
            PropertyName = propertyName;
            PropertyType = propertyType;
            Column = column;
        }

        /// <summary>Gets or sets whether the column is left out.</summary>
        public bool Cancel { get; set; }

        /// <summary>Gets or sets the column that is added.</summary>
        public DataGridColumn Column { get; set; }

        /// <summary>Gets the name of the property the column shows.</summary>
        public string PropertyName { get; }

        /// <summary>Gets the type of the property the column shows.</summary>
        public Type PropertyType { get; }
    }
}
