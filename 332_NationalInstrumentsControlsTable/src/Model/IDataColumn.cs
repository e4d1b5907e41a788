using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Defines public properties about a data column.
    /// </summary>
    public interface IDataColumn
    {
        /// <summary>
        /// Gets the name of this column definition.
        /// </summary>
        XName Name { get; }

        /// <summary>
        /// Gets the display caption for the column header.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the tooltip text for column header.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Gets the type of data stored by this column.
        /// </summary>
        /// <value>The data type.</value>
        Type Type { get; }

        /// <summary>
        /// Gets a value indicating whether the values in this column are editable.
        /// </summary>
        /// <value><c>true</c> if this column contains read-only data; otherwise, <c>false</c>.</value>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether this column supports sorting.
        /// </summary>
        /// <value><c>true</c> if this column supports sorting; otherwise, <c>false</c>.</value>
        bool IsSortable { get; }

        /// <summary>
        /// Gets a value indicating whether the values in this column can be edited when the data is edited in batch.
        /// </summary>
        /// <value><c>true</c> if this column can be edited in batch mode; otherwise, <c>false</c>.</value>
        bool IsBatchEditable { get; }

        /// <summary>
        /// Gets the default value for cells in this column.
        /// </summary>
        object DefaultValue { get; }
    
        /// <summary>
        /// Gets the available values for cells in this column.
        /// </summary>
        IEnumerable<string> AvailableValues { get; }

        /// <summary>
        /// Gets a value indicating whether cells in this column can be treated as a live data column. Live columns
        /// do not raise a bunch property changed notifying table. The notification is done at cell level,
        /// hence a cell will get refreshed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this column content updates often and should be treated as a live column; otherwise, <c>false</c>.
        /// </value>
        bool LiveDataColumn { get; }

        /// <summary>
        /// Gets or sets the weight to be used in fill-proportionally mode.
        /// </summary>
        [DefaultValue(0.5)]
        double Weight { get; set; }

        /// <summary>
        /// Gets <see cref="IComparer{T}"/> used to sort values in this <see cref="IDataColumn"/>
        /// </summary>
        IComparer<object> Comparer { get; }
    }
}
