using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A <see cref="Internal.ICellDataContextProvider"/> that uses <see cref="PropertyDescriptor"/> instances to
    /// get the value and cell property values for the targeted cell.
    /// </summary>
    public class TableIndexDataContextProvider : Internal.ICellDataContextProvider
    {
        private readonly Dictionary<string, PropertyDescriptor> _cellProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableIndexDataContextProvider"/> class.
        /// </summary>
        /// <param name="valueProperty">The descriptor accessing the source object's value property, used
        /// for the primary value of the context.</param>
        /// <param name="sourceColumn">This <see cref="DataViewerColumn"/> is used for retreiving this
        /// instance's cell properties.</param>
        public TableIndexDataContextProvider(PropertyDescriptor valueProperty, DataGridColumn sourceColumn)
            : this(valueProperty, sourceColumn, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableIndexDataContextProvider"/> class.
        /// </summary>
        /// <param name="valueProperty">The descriptor accessing the source object's value property, used
        /// for the primary value of the context.</param>
        /// <param name="sourceColumn">This <see cref="DataViewerColumn"/> is used for retreiving this
        /// instance's cell properties.</param>
        /// <param name="cellProperties">This set of descriptors provides additional properties to access
        /// specific cell data.</param>
        public TableIndexDataContextProvider(PropertyDescriptor valueProperty, DataGridColumn sourceColumn, IEnumerable<PropertyDescriptor> cellProperties)
        {
            ValueProperty = valueProperty;
            // A null set keeps the dictionary null rather than empty. The data bag of each context
            // then holds only the column style properties and the state entries. Duplicate names
            // throw.
            _cellProperties = cellProperties?.ToDictionary(p => p.Name, p => p);
            SourceColumn = sourceColumn;
        }

        /// <summary>
        /// Gets the data viewer column used by this instance to obtain cell property values.
        /// </summary>
        public DataGridColumn SourceColumn { get; }

        /// <summary>
        /// Gets the <see cref="PropertyDescriptor"/> that gets and sets the source object's primary value.
        /// </summary>
        public PropertyDescriptor ValueProperty { get; }

        /// <inheritdoc/>
        public IProvideTabularCellDataKey GetCellDataContext(object item, TableIndex cellIndex, DataGrid sourceDataViewer)
        {
            // There is no null-item or column-header branch here; every call yields a cell
            // context.
            var isCellSelected = false;
            // The cell is read-only if the column or the viewer is. Without a viewer, selection is
            // false.
            var isCellReadOnly = SourceColumn.IsReadOnly;
            if (sourceDataViewer != null)
            {
                isCellSelected = sourceDataViewer.IsCellSelected(cellIndex);
                isCellReadOnly |= sourceDataViewer.IsReadOnly;
            }
            // The cell's TableIndex is passed as the item, so the value and cell descriptors must
            // accept a TableIndex component, for example ones built with
            // CreateDelegatingDescriptor<TableIndex>. The item argument is ignored.
            return new PropertyDescriptorDataContext(ValueProperty, cellIndex, _cellProperties, SourceColumn.StyleProperties, isCellSelected, isCellReadOnly);
        }
    }
}
