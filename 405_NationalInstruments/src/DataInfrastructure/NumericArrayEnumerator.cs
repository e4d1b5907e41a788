using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// A PF type enumerator that knows how to write Numeric ISerializable typed arrays
    /// to a csv file.
    /// </summary>
    /// <typeparam name="T">Type T. Numeric.</typeparam>
    internal class NumericArrayEnumerator<T> : ArrayEnumerator where T : struct
    {
        /// <summary>
        ///  Exposes a parameterless constructor to be used by the Reflection API
        /// </summary>
        public NumericArrayEnumerator() { }

        #region Constructors NumericENumerator
        /// <summary>
        /// Constructs an instance of <see cref="NumericArrayEnumerator{T}"/>
        /// </summary>
        /// <param name="array">The array to enumerate.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        protected NumericArrayEnumerator(T[] array, bool oneBasedTable) : base(array, oneBasedTable) { }

        /// <summary>
        /// Constructs an instance of <see cref="NumericArrayEnumerator{T}"/>
        /// </summary>
        /// <param name="input">CSV data to be deserialized into an array of Type T</param>
        protected NumericArrayEnumerator(EnumeratedElementCollection input) : base(input) { }
        #endregion

        /// <summary>
        /// Returns an instance of an <see cref="IDataEnumerator"/> if the object is a one or two dimensional array of numeric type T.
        /// </summary>
        /// <param name="data"> The object to write to the file.</param>
        /// <param name="dataType">The type of the object.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        /// <returns> an instance of an <see cref="IDataEnumerator"/> if the object is a one dimensional array, null otherwise</returns>
        public override IDataEnumerator CreateEnumerator(object data, DataTypes.ValriTor dataType, bool oneBasedTable)
        {
            // Rank 1 and rank 2 arrays are accepted. Rank 3 and above are left to other factories.
            if (dataType.IsArray() && dataType.Equals(typeof(T).GetValriTor()) && dataType.GetRank() < 3)
            {
                return new NumericArrayEnumerator<T>(data as T[], oneBasedTable);
            }
            return null;
        }

        /// <summary>
        /// Returns an instance of an <see cref="IDataDeserializer"/> if the object was serialized using this method.
        /// </summary>
        /// <param name="input"> The object to parse to determine if it is a single dimensional array of Type T.</param>
        /// <returns>An instance of <see cref="IDataDeserializer"/> if it is a one dimensional array of Single, otherwise null.</returns>
        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            if (input != null)
            {
                // Any non-null input is accepted here. Whether the cells really parse as T is only
                // checked in ParseInput.
                return new NumericArrayEnumerator<T>(input);
            }
            return null;
        }

        /// <summary>
        /// Converts the input into ParsedCSVData
        /// </summary>
        /// <returns> ParsedCSVData. Returns null if file is malformed or not representative of a numeric array</returns>
        public override object ParseInput()
        {
            // for now support only single dimension or single line
            if (!_input.Any())
            {
                return null;
            }
            int dim1 = _input.First().Count;
            // An empty input is rejected with null before First() is evaluated.
            if (_input.Any() && dim1 == 1)
            {
                // One row per element. For example, 4 rows of a single cell give a T[4].
                T[] array = new T[_input.Count];
                int i = 0;
                foreach (IList<string> element in _input)
                {
                    var parsedData = DataSerializationHelper.TryParseData<T>(element[0]);
                    if (parsedData == null)
                    {
                        return null;
                    }
                    array[i] = parsedData.Value;
                    i++;
                }
                return array;
            }
            else
            {
                // The width is taken from the first row only. A later row with more cells than
                // dim1 rejects the whole table with null.
                T[,] double2DArray = new T[_input.Count, dim1];
                int i = 0;
                // Rows are enumerated as List<string> here, so every row must have that runtime
                // type or the cast fails.
                foreach (List<string> row in _input)
                {
                    if (row.Count > dim1)
                    {
                        return null;
                    }
                    int j = 0;
                    foreach (string elementData in row)
                    {
                        var parsedData = DataSerializationHelper.TryParseData<T>(elementData);
                        if (parsedData == null)
                        {
                            // Any cell that does not parse as T rejects the whole table with null.
                            return null;
                        }
                        double2DArray[i, j++] = parsedData.Value;
                    }
                    i++;
                }
                return double2DArray;
            }
        }
    }
}
