#region Using Directives

using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using DataSerializationHelper = NationalInstruments.DataManagement.DataSerializationHelper;

#endregion

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Base class for enumerators over complex waveform type
    /// </summary>
    /// <typeparam name="T">Type of Complex Waveform</typeparam>
    public abstract class ComplexWaveformBaseEnumerator<T> : WaveformBaseEnumerator<T> where T : struct
    {
        #region Deserialization

        /// <summary>
        /// Returns the deserialized output from string array
        /// </summary>
        /// <param name="input">Input stream from text file</param>
        /// <returns>Complex Waveform</returns>
        protected ComplexWaveform<T>[] DeserializeArrayOfWaveformsString(EnumeratedElementCollection input)
        {
            // Count includes the four header rows, so every waveform below is sized to rows - 4
            // samples. With fewer than four rows the header reads below fail and null is returned
            // before that size is used.
            int rows = input.Count;

            IEnumerator<IList<string>> inputEnumerator = input.GetEnumerator();

            // Skip table name and move to next element
            if (!inputEnumerator.MoveNext())
            {
                return null;
            }

            // For multi-dim data the timestamp lines are Name, Time0, Time1,...
            // For 1-dim data on each possible plane , the timestamp lines become 
            // Name, Time0
            IList<string> timeStampLines = inputEnumerator.Current;

            // Move to next element 
            if (!inputEnumerator.MoveNext())
            {
                return null;
            }

            // For multi-dim data the interval lines are Name, Interval0, Interval1,... 
            // For 1-dim data on each possible plane, the interval lines become 
            // Name, Interval0 
            IList<string> intervalLines = inputEnumerator.Current;

            // Move to next element 
            if (!inputEnumerator.MoveNext())
            {
                return null;
            }

            // For multi-dim data the name lines are Name, CustomPropertyName0, 
            // CustomPropertyName1... For 1-dim data on each possible plane, the channel 
            // name line becomes Name, CustomPropertyName0 
            IList<string> channelNameLines = inputEnumerator.Current;

            // Move to next element 
            if (!inputEnumerator.MoveNext())
            {
                return null;
            }

            // For multi-dim data the unit lines are Name, CustomPropertyUnit0, 
            // CustomPropertyUnit1... For 1-dim data on each possible plane, the unit line 
            // becomes Name, CustomPropertyUnit0 
            IList<string> unitLines = inputEnumerator.Current;

            // Each waveform takes two columns of a header row, a label and a value, so a two-field
            // row such as "Timestamp, t0" yields exactly one waveform.
            ComplexWaveform<T>[] waveforms = new ComplexWaveform<T>[timeStampLines.Count / 2];            

            // Raw data created is created from the ComplexWaveform, not ComplexPlanarWaveform,
            // so the raw data will be a 1 dimensional array where each element has (3 + X*2) values
            T[][] rawData = new T[timeStampLines.Count][];

            // The plane index steps by two and points at the label column of each pair, so plane +
            // 1 is the value column. An odd column count would index past the end of the row.
            for (int plane = 0; plane < timeStampLines.Count; plane += 2)
            {
                PrecisionDateTime timestamp;

                // A timestamp that does not parse rejects the whole table; an empty cell is a
                // waveform written without a timestamp.
                bool hasTimeStamp = !System.String.IsNullOrEmpty(timeStampLines[plane + 1]);

                bool success = PrecisionDateTime.TryParse(timeStampLines[plane + 1], out timestamp);

                if (hasTimeStamp && !success)
                {
                    return null;
                }

                double time;

                // The interval is parsed in the current culture, which matches how the interval
                // header row is written by the serializer.
                success = double.TryParse(intervalLines[plane + 1],  out time);

                if (!success)
                {
                    return null;
                }

                waveforms[plane / 2] = new ComplexWaveform<T>(0, rows - 4);

                ValriTor valueType;

                string text = channelNameLines[plane + 1];

                // An empty name or unit cell leaves the waveform's default value in place instead
                // of assigning null.
                if (!System.String.IsNullOrEmpty(text))
                {
                    waveforms[plane / 2].ChannelName = DataSerializationHelper.StringToScalar(text, out valueType) as string;
                }

                text = unitLines[plane + 1];

                if (!System.String.IsNullOrEmpty(text))
                {
                    waveforms[plane / 2].UnitDescription = DataSerializationHelper.StringToScalar(text, out valueType) as string;
                }

                // Timing is always rebuilt as a regular interval, even when the written interval
                // was 0 because the source timing was irregular.
                waveforms[plane / 2].PrecisionTiming = hasTimeStamp
                    ? PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(time), timestamp)
                    : PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(time));

                rawData[plane / 2] = new T[rows - 4];
            }

            // ReadWaveformData receives the same enumerator, now positioned past the fourth header
            // row, so the sample rows are read in sequence after the headers.
            if (!ReadWaveformData(inputEnumerator, timeStampLines.Count, ref rawData))
            {
                return null;
            }

            for (int plane = 0; plane < timeStampLines.Count; plane += 2)
            {
                CommonExtensions.GetService<IComplexWaveformService2<T>>(waveforms[plane / 2]).LoadData(rawData[plane / 2]);
            }

            return waveforms;
        }

        #endregion Deserialization

        #region Serialization

        /// <summary>
        /// Returns all the elements of the given complex waveform
        /// </summary>
        /// <param name="waveform">Waveform to serialized</param>
        /// <returns>All elements of the waveform</returns>
        protected IEnumerable<IEnumerable<string>> EnumerateWaveformForWriter(ComplexWaveform<T> waveform)
        {
            // deltaT stays 0 for irregular timing, so every relative time column becomes "0".
            double deltaT = 0;

            if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                deltaT = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }

            ValriTor sampleDataType = waveform.GetValriTor().GetAnalogWaveformSampleType();

            // Iterate through each header, then through each value, appending them all in that order.
            IEnumerable<string> headers = EnumerateWaveformTimestampAsString(waveform.PrecisionTiming, false);
            // The rows must come out in the order timestamp, interval, channel name, unit. The
            // deserializer reads them by position, and data rows start at index 4.
            yield return headers;

            headers = EnumerateWaveformIntervalAsString(waveform.PrecisionTiming);
            yield return headers;

            headers = EnumerateWaveformChannelNameAsString(waveform.ChannelName, false);
            yield return headers;

            headers = EnumerateWaveformUnitAsString(waveform.UnitDescription, false);
            yield return headers;

            int index = 0;

            T[] rawData = waveform.GetRawData();

            foreach (var sample in rawData)
            {
                IEnumerable<string> data = EnumerateWaveformSampleAsString(
                    sampleDataType,
                    sample,
                    (deltaT * index).ToString(CultureInfo.CurrentCulture),
                    false);

                yield return data;

                index++;
            }
        }

        /// <summary>
        /// Returns the cell value corresponding to the given complex waveform
        /// </summary>
        /// <param name="waveform">Waveform to serialized</param>
        /// <param name="forDisplay">A flag indicating whether the value should be formatted for display or not</param>
        /// <param name="absoluteTime">Use Absolute times</param>
        /// <param name="row">Row number</param>
        /// <param name="column">Column number</param>
        /// <returns>Value in the cell</returns>
        protected string GetCellOfWaveform(ComplexWaveform<T> waveform, bool forDisplay, bool absoluteTime, int row, int column)
        {
            double deltaT = 0;

            if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                deltaT = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }

            ValriTor sampleDataType = waveform.GetValriTor().GetAnalogWaveformSampleType();

            // Rows 0 to 3 are the header rows, and row r >= 4 maps to sample r - 4. This matches
            // the writer layout and GetNumberOfRowsForWaveform.
            switch (row)
            {
                case 0:
                    // ElementAt throws when the column is beyond the two header cells. Unlike the
                    // analog version, no empty string is returned here.
                    return (EnumerateWaveformTimestampAsString(waveform.PrecisionTiming, forDisplay)).ElementAt(column);

                // Individual timestamps not present.

                // No Individual Waveform Attributes present.

                case 1:
                    return (EnumerateWaveformIntervalAsString(waveform.PrecisionTiming)).ElementAt(column);

                case 2:
                    return (EnumerateWaveformChannelNameAsString(waveform.ChannelName, forDisplay)).ElementAt(column);

                case 3:
                    return (EnumerateWaveformUnitAsString(waveform.UnitDescription, forDisplay)).ElementAt(column);

                default:
                    int index = row - 4;
                    // An index past the last sample is not guarded here, unlike in the analog
                    // GetCellOfWaveform.
                    var sample = waveform.Samples[index];

                    if (absoluteTime)
                    {
                        return EnumerateWaveformSampleAsString(
                            sampleDataType,
                            sample.Value,
                            sample.PrecisionTimeStamp.ToString(DateTimeFormatString, CultureInfo.CurrentCulture), forDisplay).ElementAt(column);
                    }

                    return EnumerateWaveformSampleAsString(
                        sampleDataType,
                        sample.Value,
                        (deltaT * index).ToString(CultureInfo.CurrentCulture),
                        forDisplay).ElementAt(column);
            }
        }

        /// <summary>
        /// Returns number of rows that will be serialized for a wavevorm.
        /// </summary>
        /// <returns>Number of rows</returns>
        protected int GetNumberOfRowsForWaveform(ComplexWaveform<T> waveform)
        {
            // The four header rows are added to the sample count. For example, 100 samples give
            // 104 rows.
            return waveform.SampleCount + 4;
        }
        #endregion

        #region Serialization Helper Functions

        /// <summary>
        /// Returns the table header values as an enumerable of strings
        /// </summary>
        /// <returns>Table header</returns>
        protected IEnumerable<string> EnumerateWaveformHeader(ComplexWaveform<T> waveform)
        {
            // Only the data column is named after the channel; "Data" is used when the channel
            // name is null or empty.
            yield return "Time";

            if (!String.IsNullOrEmpty(waveform.ChannelName))
            {
                yield return waveform.ChannelName;
            }
            else
            {
                yield return "Data";
            }
        }

        #endregion
    }
}
