using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A <see cref="Internal.ICellDataContextProvider"/> that uses <see cref="PropertyDescriptor"/> instances to
    /// get the value and cell property values for the targeted cell.
    /// </summary>
    public class PropertyDescriptorCellDataContextProvider : Internal.ICellDataContextProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorCellDataContextProvider"/> class.
        /// </summary>
        /// <param name="valueProperty">The descriptor accessing the source object's value property, used
        /// for the primary value of the context.</param>
        /// <param name="sourceColumn">This <see cref="DataViewerColumn"/> is used for retreiving this
        /// instance's <see cref="CellProperties"/>.</param>
        public PropertyDescriptorCellDataContextProvider(PropertyDescriptor valueProperty, DataGridColumn sourceColumn)
        {
            ValueProperty = valueProperty;
            SourceColumn = sourceColumn;
            CellProperties = new Dictionary<string, PropertyDescriptor>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorCellDataContextProvider"/> class.
        /// </summary>
        /// <param name="valueProperty">The descriptor accessing the source object's value property, used
        /// for the primary value of the context.</param>
        /// <param name="cellProperties">This set of descriptors provides additional properties to access
        /// specific cell data.</param>
        /// <param name="sourceColumn">This <see cref="DataViewerColumn"/> is used for retreiving this
        /// instance's <see cref="CellProperties"/>.</param>
        public PropertyDescriptorCellDataContextProvider(PropertyDescriptor valueProperty, IEnumerable<PropertyDescriptor> cellProperties, DataGridColumn sourceColumn)
        {
            ValueProperty = valueProperty;
            // ToDictionary keys by descriptor Name with the default comparer, so names are
            // case-sensitive. A null sequence, or two descriptors with the same name, throws here.
            CellProperties = cellProperties.ToDictionary(p => p.Name, p => p);
            SourceColumn = sourceColumn;
        }

        /// <inheritdoc/>
        public PropertyDescriptor ValueProperty { get; }

        /// <summary>
        /// Gets a dictionary containing extra cell properties.
        /// </summary>
        public IDictionary<string, PropertyDescriptor> CellProperties { get; }

        /// <summary>
        /// Gets the data viewer column used by this instance to obtain cell property values.
        /// </summary>
        public DataGridColumn SourceColumn { get; }

        /// <inheritdoc/>
        public IProvideTabularCellDataKey GetCellDataContext(object item, TableIndex cellIndex, DataGrid sourceDataViewer)
        {
            // With no item there is no cell to describe, so callers get null rather than an empty
            // context.
            if (item == null)
            {
                return null;
            }
            // A column passed as the item marks the column header. It gets a header context built
            // from the column's own header and style properties, and selection and read-only state
            // are not evaluated.
            if (item is DataGridColumn)
            {
                return new ColumnHeaderDataContext(
                    SourceColumn.Header,
                    cellIndex.ColumnIndex,
                    SourceColumn,
                    CellProperties,
                    SourceColumn.StyleProperties);
            }
            var isCellSelected = false;
            // The cell is read-only if either the column or the whole viewer is. Without a viewer,
            // only the column flag counts and the cell is never reported as selected.
            var isCellReadOnly = SourceColumn.IsReadOnly;
            if (sourceDataViewer != null)
            {
                isCellSelected = sourceDataViewer.IsCellSelected(cellIndex);
                isCellReadOnly |= sourceDataViewer.IsReadOnly;
            }
            // Every context from this provider shares the same CellProperties dictionary instance.
            return new PropertyDescriptorDataContext(ValueProperty, item, CellProperties, SourceColumn.StyleProperties, isCellSelected, isCellReadOnly);
        }
    }
}
