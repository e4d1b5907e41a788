using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A <see cref="Internal.ICellDataContextProvider"/> that uses the row index and header property descriptors to
    /// get the value and cell property values for the targeted row header.
    /// </summary>
    public class RowHeaderDataContextProvider : Internal.ICellDataContextProvider
    {
        private readonly Dictionary<string, PropertyDescriptor> _headerProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="RowHeaderDataContextProvider"/> class.
        /// </summary>
        /// <param name="headerProperties">The descriptors of the desired header properties.</param>
        public RowHeaderDataContextProvider(IEnumerable<PropertyDescriptor> headerProperties)
        {
            _headerProperties = new Dictionary<string, PropertyDescriptor>();
            // Keys are descriptor names. A null sequence or duplicate names throw here.
            _headerProperties = headerProperties.ToDictionary(x => x.Name, x => x);
        }

        /// <inheritdoc/>
        public PropertyDescriptor ValueProperty => null;

        /// <inheritdoc/>
        public IProvideTabularCellDataKey GetCellDataContext(object item, TableIndex cellIndex, DataGrid sourceDataViewer)
        {
            // Only the row index is used and item and viewer are ignored, so row headers carry no
            // selection or read-only state.
            return new RowHeaderDataContext(cellIndex.RowIndex, _headerProperties);
        }
    }
}
