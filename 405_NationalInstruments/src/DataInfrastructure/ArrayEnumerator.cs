using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// A PF type enumerator that knows how to write ISerializable typed arrays
    /// to a csv file.
    /// </summary>
    internal class ArrayEnumerator : IDataEnumerator, IDataDeserializer, IDataSerializationFactory
    {
        private ValriTor _elementType;
        private IList _array;
        
        /// <summary>
        /// Set by the serializing constructor. It shifts the column headers to start at 1 instead
        /// of 0.
        /// </summary>
        protected bool OneBasedTable { get; private set; }
        protected EnumeratedElementCollection _input;

        #region IDataEnumerator Members

        /// <summary>
        /// Gets the number of rows excluding the header.
        /// </summary>
        /// <value>An integer indicating the number of rows.</value>
        public virtual int NumberOfRows
        {
            // Get number of rows based on input array.
            get
            {
                // Return the number based on the type of the enumerator
                if (_array.GetRank() != 1)
                {
                    // For a 2D array the second dimension is the row count, so each outer index
                    // becomes a column.
                    return _array.GetLength(1);
                }
                // Else return signly using the original dim rank
                return _array.GetLength(0);
            }
        }

        /// <summary>
        /// Gets the table headers.
        /// </summary>
        /// <value>An IEnumerable of type string.</value>
        public virtual IEnumerable<string> TableHeaders
        {
            get
            {
                // Get the dimensions with respect to the original dim rank.
                int dim1 = _array.GetRank() == 1 ? 1 : _array.GetLength(0);
                int firstColumnHeader = OneBasedTable ? 1 : 0;
                int lastColumnHeader = OneBasedTable ? dim1 + 1 : dim1;

                for (int i = firstColumnHeader; i < lastColumnHeader; i++)
                {
                    yield return i.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
            }
        }
        #endregion

        #region Constructors ArrayEnumerator
        /// <summary>
        /// Constructs an instance of <see cref="ArrayEnumerator"/>
        /// </summary>
        /// <param name="array">The array to enumerate.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        protected ArrayEnumerator(IList array, bool oneBasedTable)
        {
            _array = array;
            this.OneBasedTable = oneBasedTable;
            if (array != null)
            {
                // A null array leaves _elementType unset. The getters and writers below
                // dereference _array without checking it.
                _elementType = _array.GetValriTor().GetElementType();
            }
        }

        /// <summary>
        /// Constructs an instance of <see cref="ArrayEnumerator"/>
        /// </summary>
        ///  <param name="input">CSV data to be deserialized into an array</param>
        protected ArrayEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }
        #endregion

        /// <summary>
        ///  Exposes a parameterless constructor to be used by the Reflection API
        /// </summary>
        public ArrayEnumerator() { }

        /// <summary>
        /// Creates a new instance of an <see cref="ArrayEnumerator" /> for the provided
        /// dataType.
        /// </summary>
        /// <param name="dataType">indicates the type of data.</param>
        /// <returns>
        ///   A new instance of the <see cref="IDataEnumerator" /> if the data type is array 
        ///     otherwise, returns a null value.
        /// </returns>
        public virtual IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            if (dataType.IsArray())
            {
                // Only element types that ScalarEnumerator can write are accepted, and only for
                // rank 1 or 2.
                if (ScalarEnumerator.CanEnumerate(dataType.GetElementType()))
                {
                    if (dataType.GetRank() < 3)
                    {
                        return new ArrayEnumerator(data as IList, oneBasedTable);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an instance of an <see cref="IDataDeserializer"/> if the object was serialized using this method.
        /// </summary>
        /// <param name="input"> The object to parse to determine if it is a one dimensional array.</param>
        /// <returns>An instance of <see cref="IDataDeserializer"/> if it is a one dimensional array, otherwise null.</returns>
        public virtual IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            if (input != null)
            {
                return new ArrayEnumerator(input);
            }
            return null;
        }

        /// <summary>
        /// Enumerate a typed array of <see cref="ISerializable" />, by 
        /// using the <see cref="IEnumeratorWriter" /> provided.
        /// </summary>
        /// <param name="writer">The writer used to write the CSV data.</param>
        public virtual void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            // The file layout is transposed relative to GetDataForCell. The file writes one line
            // per outer index, while display uses the outer index as the column.
            int rank = _array.GetRank();

            switch (rank)
            {
                case 1:
                    for (int i = 0; i < _array.Count; i++)
                    {
                        // if the element type implements IFormattable, use it to convert the data to a string
                        string arrayData;
                        if (_array[i] is IFormattable)
                        {
                            arrayData = DataSerializationHelper.NumericToString(_array[i] as IFormattable);
                        }
                        else
                        {
                            // otherwise just use the value of DataSerializationHelper.ScalarToString
                            arrayData = DataSerializationHelper.ScalarToString(_array[i].GetValriTor(), _array[i], false);
                        }
                        writer.WriteSingleElementLine(arrayData);
                    }
                    break;
                case 2:
                    int dim1 = _array.GetLength(0);

                    for (int i = 0; i < dim1; i++)
                    {
                        writer.WriteMultipleElementLine(EnumerateRowForWriter(i));
                    }
                    break;
                default:
                    throw new NotSupportedException("CSV Exporter does not support arrays of rank higher than 2");
            }
        }

        private IEnumerable<string> EnumerateRowForWriter(int row)
        {
            int numberColumns = _array.GetLength(1);
            for (int column = 0; column < numberColumns; column++)
            {
                // The cast to IFormattable yields null for element types that do not implement it.
                yield return DataSerializationHelper.NumericToString(_array.GetValue(row, column) as IFormattable);
            }
        }

        private string GetCellFor2DArray(ValriTor elementType, int row, int column)
        {
            // Row and column are swapped on purpose, because the display puts the first dimension
            // across the columns.
            return DataSerializationHelper.ScalarToString(elementType, _array.GetValue(column, row), true);
        }


        /// <summary>
        /// Gets a particular cell elements in a column for a given row.
        /// </summary>
        /// <param name="row">The row count without regard of the header row.</param>
        /// <param name="column">The column count without regards of series header information.</param>
        /// <returns>
        /// The data formatted as a string.
        /// </returns>
        public virtual string GetDataForCell(int row, int column)
        {
            switch (_array.GetRank())
            {
                case 1:
                    // we're not enumerating in a table with index layout, we only want
                    // to return a value for the only column, and only if the row is valid.
                    if (column == 0 && row < NumberOfRows)
                    {
                        return DataSerializationHelper.ScalarToString(_elementType, _array.GetValue(row), true);
                    }
                    return string.Empty;
                case 2:
                    // The column is bounded by dimension 0 and the row by dimension 1, matching
                    // the swap in GetCellFor2DArray.
                    if (row < NumberOfRows && column < _array.GetLength(0))
                    {
                        return GetCellFor2DArray(_elementType, row, column);
                    }
                    return string.Empty;
                default:
                    throw new NotSupportedException("CSV Exporter does not support arrays of rank higher than 2");
            }
        }

        /// <summary>
        /// Converts the input into ParsedCSVData
        /// </summary>
        /// <returns> ParsedCSVData. Returns null if file is malformed or not representative of numeric single dimension array</returns>
        public virtual object ParseInput()
        {
            if (!_input.Any())
            {
                return null;
            }
            // First() throws on empty input, so multipleRows is always true once this line has
            // run.
            int dim1 = _input.First().Count;
            bool multipleRows = _input.Any();
            bool singleColumn = dim1 == 1;
            if (multipleRows && singleColumn)
            {
                object[] array = new object[_input.Count];
                int i = 0;
                ValriTor elementType = PFTypes.Unknown;
                foreach (IList<string> element in _input)
                {
                    ValriTor datatype;
                    object unboxedValue = DataSerializationHelper.StringToScalar(element[0], out datatype);
                    if (unboxedValue == null)
                    {
                        return null;
                    }

                    // The first cell fixes the element type. Every later cell must infer the same
                    // type or the whole input is rejected, so a mix such as 1 and 1.5 fails if
                    // they infer different types.
                    if (elementType == PFTypes.Unknown)
                    {
                        elementType = datatype;
                    }
                    // ensure that types are consistent
                    else if (elementType != datatype)
                    {
                        return null;
                    }

                    array[i] = unboxedValue;
                    i++;
                }
                return array;
            }
            else
            {
                // The width comes from the first row only, so a wider later row is rejected.
                object[,] double2DArray = new object[_input.Count, dim1];
                int i = 0;
                ValriTor elementType = PFTypes.Unknown;
                foreach (IList<string> row in _input)
                {
                    if (row.Count > dim1)
                    {
                        return null;
                    }
                    int j = 0;
                    foreach (string elementData in row)
                    {
                        ValriTor datatype;
                        object unboxedValue = DataSerializationHelper.StringToScalar(elementData, out datatype);
                        if (unboxedValue == null)
                        {
                            return null;
                        }

                        if (elementType == PFTypes.Unknown)
                        {
                            elementType = datatype;
                        }
                        // ensure that types are consistent
                        else if (elementType != datatype)
                        {
                            return null;
                        }

                        double2DArray[i, j++] = unboxedValue;
                    }
                    i++;
                }
                return double2DArray;
            }
        }
    }
}
