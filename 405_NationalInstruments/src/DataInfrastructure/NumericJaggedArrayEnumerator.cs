using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Converts a jagged array into Variant CSV
    /// </summary>
    internal class NumericJaggedArrayEnumerator<T> : JaggedArrayEnumerator
        where T : struct
    {
        // Here we don't actually know what is semantically within the input element collection we are parsing.
        // This class only has knowledge of parsing jagged arrays for now.
        #region JaggedArrayEnumerator Members

        /// <summary>
        /// Converts the input into ParsedCSVData
        /// </summary>
        /// <returns> ParsedCSVData. Returns null if file is malformed or not representative of jagged array data</returns>
        public override object ParseInput()
        {
            // to make a Jagged 2D array we need to perform the following.
            // Create a list of dynamic clusters representative of 1 by x arrays, 
            // where x is the number of columns in the CSV.
            // Then we need to merge fill in that 1 by x array with the rest of the data in the column
            // for that to happen every row in the CSV must contain x columns, and each empty element 
            // will ensure that the next row starts a new row in the array.
            // so for the next line, if the line contains a value in the nth column, it will add that value
            // to the n - 1 (nth index element) from the last row. which will create the jagged array at the end.

            // I could do this by converting the ParsedCSVData into an Array of elements and then copying the 2D arrays
            // together but this could unnecessarily waste a large amount of memory since we're double storing all the values.
            // Instead what we will do is save whether an element actually starts a new line (line break within an element of the CSV file,
            // which isn't possible in csv, or a line is empty), in which case we will begin a new row in the array.
            int columnCount = _input.First().Count;
            // One cluster per CSV column, each holding a single list field; column n of every row
            // feeds the list of cluster n.
            IList<ICluster> clusters = new List<ICluster>(columnCount);

            for (int i = 0; i < columnCount; i++)
            {
                // the name does not matter since when deserializing we're only interested in the data
                DynamicCluster cluster = new DynamicCluster(new List<string> { "array" }, new List<object> { new List<object>(_input.Count) });
                clusters.Add(cluster);
            }

            // Null on the first row, so the first row never fails the column match check below.
            IList<string> previousRow = null;
            foreach (IList<string> elementFromCSV in _input)
            {
                // Columns are checked against previousRow as well; a value past the end of the row
                // before it counts as a value under an empty cell.
                for (int column = 0; column < elementFromCSV.Count; column++)
                {
                    string element = elementFromCSV[column];

                    // add to the jagged array, relies on the fact that in a CSV, every row must contains same number of columns.
                    // only parse elements that have data
                    if (!string.IsNullOrEmpty(element))
                    {
                        // If the previous row exists and this row doesn't contain a match up for the previous row, consider the file invalid.
                        // in CSV, every row must contain the same number of columns regardless of whether those elements contain data or not
                        if (previousRow != null && (column >= previousRow.Count || string.IsNullOrEmpty(previousRow[column])))
                        {
                            // A value under an empty cell means that column's array had already
                            // ended, so the input cannot be a jagged array; null tells the caller
                            // the input was rejected.
                            return null;
                        }

                        // We know alreay we know all the data within this column is type T, so do not need to use the DataSerializationHelper.StringToScalar method
                        // as this would unbox the data and have reparse it.
                        var elementData = DataSerializationHelper.TryParseData<T>(element);
                        // One unparsable cell rejects the whole input rather than skipping the
                        // value.
                        if (elementData == null)
                        {
                            return null;
                        }
                        (clusters[column][0] as IList).Add(elementData.Value);
                    }
                }
                // Each row is checked against the row directly above it. A column that is empty
                // once must stay empty in every later row.
                previousRow = elementFromCSV;
            }
            // Returns the list of clusters, one per column. Each cluster's list holds the
            // non-empty values of that column from top to bottom.
            return clusters;
        }
        #endregion

        /// <summary>
        /// Validates that the data being exported is 1D array of cluster containing a single 1D array of type T, or a 1D array of 1D arrays of type T
        /// </summary>
        /// <param name="type">The type being exported</param>
        /// <returns>True if valid false otherwise</returns>
        private bool CanEnumerate(ValriTor type)
        {
            // Only rank 1 outer arrays qualify. The element must be either a cluster with exactly
            // one rank 1 array field, or a rank 1 array, and its innermost element type must match
            // T.
            if (type.IsArray() && type.GetRank() == 1)
            {
                DataTypes.ValriTor elementType = type.GetElementType();
                if (elementType.IsCluster())
                {
                    IEnumerable<ValriTor> fields = elementType.GetFields();
                    // A cluster with more than one field is rejected even if one of its fields is
                    // an array of T.
                    if (fields.Count() == 1)
                    {
                        ValriTor clusterBankType = fields.First().GetDataType();
                        if (clusterBankType.IsArray() && clusterBankType.GetRank() == 1)
                        {
                            return clusterBankType.GetElementType().Equals(typeof(T).GetValriTor());
                        }
                    }
                }
                else if (elementType.IsArray())
                {
                    return elementType.GetElementType().Equals(typeof(T).GetValriTor());
                }
            }
            return false;
        }

        #region IDataSerializationFactory Members

        /// <summary>
        /// Returns an instance of an <see cref="IDataEnumerator"/> if the object is a valid Jagged array.
        /// </summary>
        /// <param name="data"> The object to write to the file if it is a valid jagged array .</param>
        /// <param name="dataType">The type of the object. We would expect this to be 1D array of cluster containing a single 1D array of type T.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        /// <returns> an instance of an <see cref="IDataEnumerator"/> if the object is a valid Jagged array, null otherwise</returns>
        public override IDataEnumerator CreateEnumerator(object data, DataTypes.ValriTor dataType, bool oneBasedTable)
        {
            if (CanEnumerate(dataType))
            {
                // The enumerator is built only after CanEnumerate accepts dataType. The cast to
                // T[] yields null when data is some other runtime type.
                return new NumericJaggedArrayEnumerator<T>(data as T[], oneBasedTable);
            }
            return null;
        }

        /// <summary>
        /// Returns an instance of an <see cref="IDataDeserializer"/> if the object was serialized using this method.
        /// </summary>
        /// <param name="input"> The object to parse to determine if it is a valid numeric Jagged array.</param>
        /// <returns>An instance of <see cref="IDataDeserializer"/> if it is a valid numeric Jagged array, otherwise null.</returns>
        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            if (input == null || !input.Any())
            {
                return null;
            }
            // A single column cannot be told apart from a 1D array, so at least two columns are
            // required.
            if (input.First().Count < 2)
            {
                return null;
            }
            // identifying property of a jagged 2d array that distinguishes it from a 2D array:
            if (input.GetElementAt(input.Count - 1).Contains(string.Empty))
            {
                // An empty cell in the last row means at least one column ended earlier than
                // another. A rectangular 2D array never has one, so this is what picks the jagged
                // reading.
                return new NumericJaggedArrayEnumerator<T>(input);
            }
            return null;
        }
        #endregion

        #region Constructors - NumericJaggedArrayEnumerator
        /// <summary>
        /// Constructs an instance of <see cref="NumericJaggedArrayEnumerator{T}"/> for serializing Numeric Jagged array types
        /// </summary>
        /// <param name="value">The data to serialize</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        private NumericJaggedArrayEnumerator(T[] value, bool oneBasedTable) : base(value, oneBasedTable) { }

        /// <summary>
        /// Constructs an instance of <see cref="NumericJaggedArrayEnumerator{T}"/> for deserializing Numeric Jagged array types
        /// </summary>
        /// <param name="input"> The data to deserialize</param>
        private NumericJaggedArrayEnumerator(EnumeratedElementCollection input) : base(input) { }
        #endregion

        /// <summary>
        ///  Exposes a parameterless constructor to be used by the Reflection API
        /// </summary>
        public NumericJaggedArrayEnumerator() { }
    }
}
