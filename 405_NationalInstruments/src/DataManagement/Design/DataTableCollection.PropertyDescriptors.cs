using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Implementation of an ITypedList from a data enumeration
    /// </summary>
    public partial class DataDepotTableCollection
    {
        #region PropertyDescriptor class implementation for column headers and rows
        private class DataTablePropertyDescriptor : PropertyDescriptor
        {
            private readonly int _index;
            private readonly Type _propertyType;
            private readonly bool _oneBasedTable;

            /// <summary>
            /// Initializes an instance of the DataTablePropertyDescriptor
            /// </summary>
            /// <param name="name">name of the descriptor (header)</param>
            /// <param name="index">absolution index within the rows</param>
            /// <param name="propertyType">type of the property (currently unused)</param>
            /// <param name="oneBasedTable">specifies if the indices will be 1 based or 0 based</param>
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Currently no deeper classes")]
            public DataTablePropertyDescriptor(string name, int index, Type propertyType, bool oneBasedTable) : base(name, null)
            {
                _index = index;
                _propertyType = propertyType;
                _oneBasedTable = oneBasedTable;
            }

            /// <inheritdoc />
            public override bool CanResetValue(object component)
            {
                return false;
            }

            /// <inheritdoc />
            public override object GetValue(object component)
            {
                // The cast throws if the grid passes anything but a row descriptor from this
                // collection.
                var rowInfo = (DataTableRowDescriptor) component;

                // Missing data or an unsupported type shows as an empty cell rather than throwing.
                if (rowInfo.BackingDataStore == null)
                {
                    return string.Empty;
                }

                // The enumerator is rebuilt for every cell read, so the cost of each cell includes
                // the factory lookup.
                var dataEnumerator =
                    DataEnumeratorFactory.GetDataEnumerator(rowInfo.BackingDataStore, _oneBasedTable);

                if (dataEnumerator == null)
                {
                    return string.Empty;
                }

                // The offset shifts the absolute column into the enumerator's column space, for
                // vertical tables. With offset 0, column 3 reads enumerator column 3.
                int normalizedIndex = _index - rowInfo.ColumnOffset;
                return dataEnumerator.GetDataForCell(rowInfo.RowIndex, normalizedIndex);
            }

            /// <inheritdoc />
            public override void ResetValue(object component)
            {
                // Setting nothing.
            }

            /// <inheritdoc />
            public override void SetValue(object component, object value)
            {
                // Setting nothing.
            }

            /// <inheritdoc />
            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            /// <inheritdoc />
            public override Type ComponentType => typeof (object);

            /// <inheritdoc />
            public override bool IsReadOnly => true;

            /// <inheritdoc />
            public override Type PropertyType => _propertyType;
        }
        #endregion
    }
}
