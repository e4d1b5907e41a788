using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Resources;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// The <see cref="WaveformBaseEnumerator{T}"/> class is a base class for serializing and deserializing waveform types
    /// </summary>
    /// <typeparam name="T">The type of element that the sample values for the waveform are stored in.</typeparam>
    public abstract class WaveformBaseEnumerator<T> : IDataEnumerator, IDataDeserializer, IDataSerializationFactory
        where T : struct
    {
        #region IDataEnumerator Members

        /// <summary>
        /// Gets the number of rows excluding the header.
        /// </summary>
        /// <value>An integer indicating the number of rows.</value>
        public abstract int NumberOfRows
        {
            // Counts data rows only. The header rows written for timestamp, interval, channel name
            // and unit are not included.
            get;
        }

        /// <summary>
        /// Gets the table headers.
        /// </summary>
        /// <value>An IEnumerable of type string.</value>
        public abstract IEnumerable<string> TableHeaders
        {
            get;
        }

        /// <summary>
        /// Writes csv data for waveform to file using <see cref="IEnumeratorWriter"/> instance.
        /// </summary>
        /// <param name="writer">An instance of <see cref="IEnumeratorWriter"/> used to write CSV data.</param>
        public abstract void WriteDataToFile(Core.IEnumeratorWriter writer);

        /// <summary>
        /// Gets the header cell data from an index provided 
        /// </summary>
        /// <param name="row">The row within the table of the cell to retrieve</param>
        /// <param name="column">The column within the table of the cell to retrieve</param>
        /// <returns>The data at index if within range, the empty string if out of range</returns>
        public abstract string GetDataForCell(int row, int column);
        #endregion

        #region IDataDeserializer Members

        /// <summary>
        /// Converts the input into a valid type
        /// </summary>
        /// <returns>Waveform on success. null if not valid</returns>
        public abstract object ParseInput();
        #endregion

        #region IDataSerializationFactory Members

        /// <summary>
        /// Returns an instance of an <see cref="IDataEnumerator"/> if the object is a valid waveform.
        /// </summary>
        /// <param name="data"> The object to write to the file.</param>
        /// <param name="dataType">The type of the object.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        /// <returns> an instance of an <see cref="IDataEnumerator"/> if the object is a valid waveform, null otherwise</returns>
        public abstract IDataEnumerator CreateEnumerator(object data, DataTypes.ValriTor dataType, bool oneBasedTable);

        /// <summary>
        /// Returns an instance of an <see cref="IDataDeserializer"/> if the object was serialized using this method.
        /// </summary>
        /// <param name="input"> The object to parse..</param>
        /// <returns>An instance of <see cref="WaveformBaseEnumerator{T}"/> if it is a valid waveform, otherwise null.</returns>
        public abstract IDataDeserializer CreateDeserializer(EnumeratedElementCollection input);
        #endregion

        #region Public Constants
        /// <summary>
        /// DateTime format.
        /// </summary>
        protected const string DateTimeFormatString = "MM-dd-yyyy HH:mm:ss.ffffff";
        #endregion

        /// <summary>
        /// Enumerates the waveform channel name as a string.
        /// </summary>
        /// <param name="channelName">The channel name.</param>
        /// <returns>
        /// The channel name converted to a string and correctly formatted for CSV file writing
        /// </returns>
        protected IEnumerable<string> EnumerateWaveformChannelNameAsString(string channelName, bool forDisplay)
        {
            // Return name identifier
            yield return DataDepotStrings.ChannelName;

            // Return waveform name
            yield return DataSerializationHelper.ScalarToString(PFTypes.String, channelName, forDisplay);
        }

        /// <summary>
        /// Enumerates the waveform unit as a string.
        /// </summary>
        /// <param name="unitDescription">The unit description.</param>
        /// <returns>
        /// The unit description converted to a string and correctly formatted for CSV file writing
        /// </returns>
        protected IEnumerable<string> EnumerateWaveformUnitAsString(string unitDescription, bool forDisplay)
        {
            // Return unit identifier
            yield return DataDepotStrings.Unit;

            // Return unit
            yield return DataSerializationHelper.ScalarToString(PFTypes.String, unitDescription, forDisplay);
        }

        /// <summary>
        /// Enumerates the high precision timing parameter as a string.
        /// </summary>
        /// <param name="timing">The high precision timing.</param>
        /// <returns>
        /// The high precision timing data converted to a string and correctly formatted for CSV file writing
        /// </returns>
        protected IEnumerable<string> EnumerateWaveformTimestampAsString(PrecisionWaveformTiming timing, bool forDisplay)
        {
            // Return header information:
            yield return DataDepotStrings.Timestamp;

            // Return the value of the timing
            if (timing.HasTimeStamp)
            {
                // Written only when the timing carries a timestamp. Otherwise the cell is left
                // empty so the row keeps its two-cell shape.
                yield return DataSerializationHelper.ScalarToString(PFTypes.Timestamp, timing.StartTime, forDisplay);
            }
            else
            {
                yield return string.Empty;
            }
        }

        /// <summary>
        /// Enumerates the high precision timing interval as a string.
        /// </summary>
        /// <param name="timing">The high precision timing.</param>
        /// <returns>
        /// The high precision timing data converted to a string and correctly formatted for CSV file writing
        /// </returns>
        protected IEnumerable<string> EnumerateWaveformIntervalAsString(PrecisionWaveformTiming timing)
        {
            // Return header information:
            yield return DataDepotStrings.Interval;

            // Non-regular sample interval modes are written as 0 seconds, so the interval row
            // always has a numeric value.
            double sampleInterval = 0;
            if (timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                sampleInterval = timing.SampleInterval.TotalSeconds;
            }

            // Return the value of the timing interval
            yield return sampleInterval.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Joins the time and waveform sample to form a string.
        /// </summary>
        protected IEnumerable<string> EnumerateWaveformSampleAsString(DataTypes.ValriTor elementType, T value, string timestamp, bool forDisplay)
        {
            // Return the timestamp
            yield return timestamp;

            // Return the sample
            yield return DataSerializationHelper.ScalarToString(elementType, value, forDisplay);
        }

        /// <summary>
        /// Determines whether or not the collection passed in appears to represent a waveform by validating
        /// that the collection has an identifier of N(ScalarElementsPerWaveform)
        /// </summary>
        /// <param name="input">The collection.</param>
        /// <param name="startCol">The start column for looking for the waveform identifiers</param>
        /// <returns>True if the collection represents a waveform.</returns>
        protected bool RepresentsWaveform(EnumeratedElementCollection input, int startCol)
        {
            // Expects the first four rows, in order, to be headed Timestamp, Interval, Channel
            // name and Unit, compared ignoring case.
            IEnumerator<IList<string>> enumerator = input.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return false;
            }
            int numberOfColumns = enumerator.Current.Count;

            if (!enumerator.Current[0].Equals(DataDepotStrings.Timestamp, System.StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            if (!enumerator.MoveNext())
            {
                return false;
            }

            if (!enumerator.Current[0].Equals(DataDepotStrings.Interval, System.StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            if (!enumerator.MoveNext())
            {
                return false;
            }

            if (!enumerator.Current[0].Equals(DataDepotStrings.ChannelName, System.StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            if (!enumerator.MoveNext())
            {
                return false;
            }

            if (!enumerator.Current[0].Equals(DataDepotStrings.Unit, System.StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // A fifth row must exist, so a waveform with headers but no sample rows is rejected.
            if (!enumerator.MoveNext())
            {
                return false;
            }

            // Waveforms in CSV will have an even number of columns and also include the width.
            return startCol + 1 <= numberOfColumns && numberOfColumns % 2 == 0;
        }

        /// <summary>
        /// Count the number of columns there are in the waveforms in the data provided.
        /// </summary>
        /// <param name="input">The data of which to count the number of columns</param>
        /// <returns>The number of columns each row contains.</returns>
        protected int CountWaveformColumns(EnumeratedElementCollection input)
        {
            // Unlike RepresentsWaveform, this check is case sensitive and needs all four header
            // rows to be exactly as wide as the first row.
            IEnumerator<IList<string>> enumerator = input.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return 0;
            }
            int numberOfColumns = enumerator.Current.Count;

            // Not valid if there are no columns to iterate on
            if (numberOfColumns < 1)
            {
                return 0;
            }

            // verify the header name for each of the following rows is equal to the header name in row 0 
            string[] headers = { DataDepotStrings.Timestamp, DataDepotStrings.Interval, DataDepotStrings.ChannelName, DataDepotStrings.Unit };
            foreach (string header in headers)
            {
                // MoveNext runs last, so after the loop the enumerator sits on the first row after
                // the Unit header.
                if (numberOfColumns != enumerator.Current.Count || !enumerator.Current[0].Equals(header) || !enumerator.MoveNext())
                {
                    return 0;
                }
            }

            // Zero signals invalid input. Any other value is the common width of the header rows.
            return numberOfColumns;
        }

        /// <summary>
        /// Read in the waveform data for the waveform deserializer
        /// </summary>
        /// <param name="enumerator">The enumerator of the waveform data</param>
        /// <param name="numberOfColumns">The number of columns for a given row, which is the width of each waveform</param>
        /// <param name="data">The waveform array to populate with the deserialized data</param>
        /// <returns>True if the data within the waveform array is valid, false otherwise.</returns>
        protected bool ReadWaveformData(IEnumerator<IList<string>> enumerator, int numberOfColumns, ref T[][] data)
        {
            // This counter is shared by all waveforms and goes up once per row. It is the sample
            // index for every column pair in that row.
            int numberOfSamples = 0;
            // enumerate through each row of the waveform data from the enumerator provided
            while (enumerator.MoveNext())
            {
                // data for a single row of the waveforms 
                IList<string> row = enumerator.Current;

                // Not valid if number of columns change throughout input
                if (row.Count != numberOfColumns)
                {
                    return false;
                }

                // because even number of columns, will incremenet by 2, starting from column 0
                for (int columnIndex = 0; columnIndex < numberOfColumns; columnIndex += 2)
                {
                    // columnIndex is double the value of the index into the data 2D array as each column contains both a timestamp and sample
                    // Index in the row however will already be doubled, so it is each column index which we want to maintain to match them up
                    // and find which waveform the timestamp sample pair belongs in.	
                    if (string.IsNullOrEmpty(row[columnIndex + 1]))
                    {
                        // empty cells mark the beginnnings of a new waveform. Trim off the end of the last waveform if necessary so we dont have things like this
                        // in the 1D array:
                        //  9.876543
                        // -0.987654
                        // -0.987654
                        // -0.987654 <--
                        // -0.987654 <--
                        if (numberOfSamples < data[columnIndex / 2].Length) // columnIndex == 0 is the timestamp for the 0th waveform
                        {
                            // Example: a 10-slot array that ended after 6 rows is trimmed to 6
                            // elements.
                            T[] trimmedWaveformSample = new T[numberOfSamples];
                            Array.Copy(data[columnIndex / 2], trimmedWaveformSample, numberOfSamples); // copy over only the valid data
                            // copy reference back so the 1D array will no longer contain the garbage data at the end.
                            data[columnIndex / 2] = trimmedWaveformSample; // columnIndex / 2 == the 2D array index of the waveform sample array
                        }
                    }
                    else
                    {
                        // Deserialize the sample into its respective waveform array
                        T? parsedData = DataSerializationHelper.TryParseData<T>(row[columnIndex + 1]);
                        if (parsedData == null)
                        {
                            // this row contains a column that cannot be cast to T
                            return false;
                        }
                        // More rows than the array was sized for, or a value after this waveform
                        // ended, rejects the whole input.
                        if (numberOfSamples >= data[columnIndex / 2].Length)
                        {
                            // this row has an unequal numberOfRows compared to the rows above it.
                            return false;
                        }
                        data[columnIndex / 2][numberOfSamples] = parsedData.Value; // columnIndex / 2 == the 2D array index of the waveform sample array
                    }
                }

                numberOfSamples++;
            }
            // An array longer than the row count is not trimmed unless an empty cell was seen, so
            // its tail keeps default values.
            return true;
        }
    }
}
