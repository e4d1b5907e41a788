/*
 * Holds, for each cell of an ArrayLiteralControl, the cell index and data provider passed to the
 * base class, plus the element view model the control held when it created the cell. Its Key wraps
 * the cell's Value and that view model in a private equality key. Two cells therefore match only
 * when their values are equal and they share the very same view model instance.
 */
using System;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Tabular cell data for each cell within an ArrayLiteralControl.
    /// </summary>
    public class ArrayLiteralTabularCellData : TabularCellData
    {
        private readonly object _viewModel;

        /// <summary>
        /// ArrayLiteralTabularCellData constructor that sets the values for TableIndex, TabularDataProvider and viewmodel.
        /// </summary>
        /// <param name="index">TableIndex of TabularCellData</param>
        /// <param name="tabularDataProvider">TabularDataProvider of TabularCellData</param>
        /// <param name="viewModel">ViewModel object</param>
        public ArrayLiteralTabularCellData(TableIndex index, NationalInstruments.Controls.Primitives.Tables.ITabularDataProvider tabularDataProvider, object viewModel)
            : base(index, tabularDataProvider)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Gets the ViewModel object
        /// </summary>
        public object ElementViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        /// <summary>
        /// Gets the key for this TabularCellData.
        /// </summary>
        public override TabularCellDataKey Key
        {
            get
            {
                // A new key object is built on every read, so comparisons depend on
                // ArrayLiteralDataContextKey.Equals and never on the identity of the key objects.
                return new TabularCellDataKey(
                    new ArrayLiteralDataContextKey(
                        Value,
                        ElementViewModel));
            }
        }

        private sealed class ArrayLiteralDataContextKey : IEquatable<ArrayLiteralDataContextKey>
        {
            public ArrayLiteralDataContextKey(object value, object elementViewModel)
            {
                Value = value;
                ElementViewModel = elementViewModel;
            }

            public override bool Equals(object obj)
            {
                var key = obj as ArrayLiteralDataContextKey;
                return key != null && Equals(key);
            }

            /// <summary>
            /// Only Value is hashed, which is consistent with Equals because equal keys always have
            /// equal values; keys that differ only by view model share a hash code and are
            /// separated by Equals.
            /// </summary>
            public override int GetHashCode()
            {
                if (Value == null)
                {
                    return 0;
                }
                return Value.GetHashCode();
            }

            public bool Equals(ArrayLiteralDataContextKey other)
            {
                if (ReferenceEquals(other, this))
                {
                    return true;
                }

                if (other == null)
                {
                    return false;
                }

                // The view model is compared by reference and the values with object.Equals, so
                // two null values match. For example, two cells both holding 5 under the same view
                // model are equal, but 5 under a different view model instance is not.
                return ReferenceEquals(other.ElementViewModel, ElementViewModel)
                       && object.Equals(other.Value, Value);
            }

            public object Value { get; private set; }
            public object ElementViewModel { get; private set; }
        }
    }
}
