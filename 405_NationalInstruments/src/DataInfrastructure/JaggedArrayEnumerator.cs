using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;

using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement;

namespace NationalInstruments.DataInfrastructure
{
    class JaggedArrayEnumerator : ArrayEnumerator
    {
        private readonly IList _array;
        private ValriTor _elementType;

        private int? _cachedNumberOfRows;

        /// <summary>
        /// The row count is the length of the longest column, cached on first read. Null or
        /// non-list columns are skipped, and with no columns the result is 0.
        /// </summary>
        public override int NumberOfRows
        {
            get
            {
                if (!_cachedNumberOfRows.HasValue)
                {
                    for (var i = 0; i < _array.Count; i++)
                    {
                        var column = GetColumn(i);
                        if (column != null)
                        {
                            var rows = column.GetLength(0);
                            if (!_cachedNumberOfRows.HasValue || rows > _cachedNumberOfRows.Value)
                            {
                                _cachedNumberOfRows = rows;
                            }
                        }
                    }
                }

                return _cachedNumberOfRows.GetValueOrDefault();
            }
        }

        public override IEnumerable<string> TableHeaders
        {
            get
            {
                var columnIndex = OneBasedTable ? 1 : 0;
                // One-based tables number headers 1..N and others 0..N-1. With 3 columns, that
                // gives "1","2","3" or "0","1","2".
                var lastColumnHeader = OneBasedTable ? (_array.Count + 1) : _array.Count;

                while (columnIndex < lastColumnHeader)
                {
                    yield return columnIndex.ToString(CultureInfo.CurrentCulture);
                    columnIndex++;
                }
            }
        }

        public override void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            for (var row = 0; row < NumberOfRows; row++)
            {
                writer.WriteMultipleElementLine(WriteAllDataFromRow(row));
            }
        }

        private IEnumerable<string> WriteAllDataFromRow(int row)
        {
            for (int columnIndex = 0; columnIndex < _array.Count; columnIndex++)
            {
                var values = GetColumn(columnIndex);
                // This is to handle jagged arrays that may have different array lengths
                if (values != null && columnIndex < _array.Count && row < values.Count)
                {
                    yield return DataSerializationHelper.NumericToString(values.GetValue(row) as IFormattable);
                }
                else
                {
                    yield return string.Empty;
                }
            }
        }

        public override string GetDataForCell(int row, int column)
        {
            //This is to handle jagged arrays that may have columns with different lengths
            var array = GetColumn(column);
            if (array != null && column < _array.Count && row < array.Count)
            {
                return DataSerializationHelper.ScalarToString(_elementType, array.GetValue(row), true);
            }
            return String.Empty;
        }

        private IList GetColumn(int columnIndex)
        {
            if (_array == null || columnIndex < 0 || columnIndex >= _array.Count)
            {
                return null;
            }

            object column = _array[columnIndex];
            var cluster = column as ICluster;
            if (cluster != null)
            {
                // A column wrapped in a cluster is unwrapped to its first field. This matches
                // CanEnumerate, which accepts only single-field clusters.
                column = cluster.First(); // if cluster only contains one array, be flexible
            }

            return column as IList;
        }

        /// <summary>
        /// Converts the input into the correct data object.
        /// The data being passed in is a rectangular 2D array of strings.
        /// If the number of columns differs per row, for instance, then the out of bound entry will be an empty string.
        /// </summary>
        /// <returns>A list of clusters that each hold one column array, or null if the input cannot be parsed.</returns>
        public override object ParseInput()
        {
            // The column count comes from the first row, so the input must have at least one row.
            var columnCount = _input.First().Count;

            IList<ICluster> output = new List<ICluster>(columnCount);

            for (var i = 0; i < columnCount; i++)
            {
                var column = new DynamicCluster(
                    new List<string>() {"array"},
                    new List<Object>() { new List<Object>(_input.Count) }
                );
                output.Add(column);

            }

            IList<string> rowGoingUp = null; // previous row
            ValriTor lastItemType = PFTypes.Unknown;

            foreach (var row in _input)
            {
                for (var i = 0; i < row.Count; i++)
                {
                    var item = row[i];

                    if (!String.IsNullOrEmpty(item)) // first parse all non-empty items
                    {
                        // A value below an empty cell in the same column is rejected, because a
                        // column's empties may only appear after its last value.
                        if (rowGoingUp != null && (i >= rowGoingUp.Count || String.IsNullOrEmpty(rowGoingUp[i])))
                        {
                            return null; // jagged arrays can only have empty values at end
                        }

                        ValriTor itemType;
                        var value = DataSerializationHelper.StringToScalar(item, out itemType);
                        if (value == null)
                        {
                            return null;
                        }

                        // Every non-empty cell must parse to the same type as the first one; a
                        // mixed type rejects the whole input.
                        if (lastItemType == PFTypes.Unknown) // check types
                        {
                            lastItemType = itemType;
                        }
                        else if (lastItemType != itemType)
                        {
                            return null;
                        }

                        // get array from column - output[i][0] because it was put in a cluster containing one array
                        var column = output[i][0] as IList;
                        column.Add(value);
                    }
                    // after this, if the string is empty, just don't do anything, because all columns are not the same length for jagged
                    // arrays.
                }

                rowGoingUp = row;
            }
            return output;
        }

        private static bool CanEnumerate(ValriTor type)
        {
            // Two shapes are accepted: a 1D array of 1D arrays, or a 1D array of clusters that
            // hold a single 1D array. In both, the inner element must be a scalar kind.
            if (type.IsArray() && type.GetRank() == 1)
            {
                // Is the element type an array or a cluster?
                var elementType = type.GetElementType();
                if (elementType.IsCluster())
                {
                    var fields = elementType.GetFields();
                    // Does the cluster contain only one array?
                    if (fields.Count() == 1)
                    {
                        var fieldType = fields.First().GetDataType();

                        // If the cluster contains an array, is that array 1D?
                        if (fieldType.IsArray() && fieldType.GetRank() == 1)
                        {
                            // We know that its an array of clusters (of arrays)
                            // Can I serialize this array's element type?
                            return ScalarEnumerator.CanEnumerate(fieldType.GetElementType());
                        }
                    }
                }
                else if (elementType.IsArray())
                {
                    // So its an array of array - Can I serialize this array's element type?
                    return ScalarEnumerator.CanEnumerate(elementType.GetElementType());
                }

            }

            return false;
        }

        protected JaggedArrayEnumerator(IList value, bool oneBasedTable)
            : base(value, oneBasedTable)
        {
            _array = value;

            if (_array == null)
            {
                return;
            }

            // take the element type from the first column that holds an array
            for (var i = 0; i < _array.Count; i++)
            {
                var column = GetColumn(i);
                if (column != null)
                {
                    // When no column holds a list, _elementType keeps its default value.
                    _elementType = column.GetValriTor().GetElementType();
                    return;
                }
            }
        }

        protected JaggedArrayEnumerator(EnumeratedElementCollection input)
            : base(input)
        {
        }

        public JaggedArrayEnumerator() { }

        public override IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            return CanEnumerate(dataType) ? new JaggedArrayEnumerator(data as IList, oneBasedTable) : null;
        }

        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            // there shouldn't be any input with only one column
            if (input == null || !input.Any() || input.First().Count < 2)
            {
                return null;
            }

            // a jagged array has empty entries in its last row
            if (input.GetElementAt(input.Count - 1).Contains(String.Empty))
            {
                return new JaggedArrayEnumerator(input);
            }

            return null;
        }
    }
}
