#region Using Directives

using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using DataSerializationHelper = NationalInstruments.DataManagement.DataSerializationHelper;

#endregion

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Base class for enumerators over Analog Waveform type
    /// </summary>
    /// <typeparam name="T">Type of Analog Waveform</typeparam>
    public abstract class AnalogWaveformBaseEnumerator<T> : WaveformBaseEnumerator<T> where T : struct
    {
        #region Helper class functions for Enumeration

        /// <summary>
        /// Returns all the elements of the given analog waveform
        /// </summary>
        /// <param name="waveform">Waveform to serialized</param>
        /// <returns>All elements of the waveform</returns>
        protected IEnumerable<IEnumerable<string>> EnumerateWaveformForWriter(AnalogWaveform<T> waveform)
        {
            // deltaT stays 0 for irregular timing, so every relative time column becomes "0".
            double deltaT = 0;

            if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                deltaT = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }

            ValriTor sampleDataType = waveform.GetValriTor().GetAnalogWaveformSampleType();

            // Iterate through each header, then through each value, appending them all in that order.
            IEnumerable<string> headers = EnumerateWaveformTimestampAsString(waveform, false);
            // The rows must come out in the order timestamp, interval, channel name, unit. The
            // deserializer consumes exactly these four rows before the sample data.
            yield return headers;

            headers = EnumerateWaveformIntervalAsString(waveform);
            yield return headers;

            headers = EnumerateWaveformChannelNameAsString(waveform.ChannelName, false);
            yield return headers;

            headers = EnumerateWaveformUnitAsString(waveform, false);
            yield return headers;

            int index = 0;
            // The samples are read from the service buffer rather than through Samples, one row
            // per buffered value.
            var sampleService = CommonExtensions.GetService<IAnalogWaveformService2<T>>(waveform);

            foreach (var sample in sampleService.GetBuffer())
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
        /// Returns the cell value corresponding to the given analog waveform
        /// </summary>
        /// <param name="waveform">Waveform to serialized</param>
        /// <param name="row">Row number</param>
        /// <param name="column">Column number</param>
        /// <returns>Value in the cell</returns>
        protected string GetCellOfWaveform(AnalogWaveform<T> waveform, int row, int column)
        {
            double deltaT = 0;

            if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                deltaT = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }

            ValriTor sampleDataType = waveform.GetValriTor().GetAnalogWaveformSampleType();

            switch (row)
            {
                case 0:
                    // ElementAtOrDefault together with ?? turns an out-of-range column into an
                    // empty cell, so display code can probe any column without throwing.
                    return EnumerateWaveformTimestampAsString(waveform, true).ElementAtOrDefault(column) ?? string.Empty;

                // Individual timestamps not present.

                // No Individual Waveform Attributes present.

                case 1:
                    // The interval cell uses the base overload that takes the timing, not the
                    // private waveform overload, so its text may differ from what the writer
                    // emits.
                    return base.EnumerateWaveformIntervalAsString(waveform.PrecisionTiming).ElementAtOrDefault(column) ?? string.Empty;

                case 2:
                    return EnumerateWaveformChannelNameAsString(waveform.ChannelName, true).ElementAtOrDefault(column) ?? string.Empty;

                case 3:
                    return EnumerateWaveformUnitAsString(waveform, true).ElementAtOrDefault(column) ?? string.Empty;

                default:
                    int index = row - 4;
                    // A row past the last sample yields an empty cell instead of an index
                    // exception.
                    if (waveform.Samples.Count <= index)
                    {
                        return string.Empty;
                    }

                    var sample = waveform.Samples[index];
                    return EnumerateWaveformSampleAsString(
                        sampleDataType,
                        sample.Value,
                        (deltaT * index).ToString(CultureInfo.CurrentCulture),
                        true).ElementAtOrDefault(column) ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns number of rows that will be serialized for a wavevorm.
        /// </summary>
        /// <returns>Number of rows</returns>
        protected int GetNumberOfRowsForWaveform(AnalogWaveform<T> waveform)
        {
            // The four header rows are added to the sample count. For example, 10 samples give 14
            // rows.
            return waveform.SampleCount + 4;
        }

        #endregion

        #region Serialization Helper Functions

        /// <summary>
        /// Returns the table header values as an enumerable of strings
        /// </summary>
        /// <returns>Table header</returns>
        protected IEnumerable<string> EnumerateWaveformHeader(AnalogWaveform<T> waveform)
        {
            yield return DataDepotStrings.Time;

            if (!String.IsNullOrEmpty(waveform.ChannelName))
            {
                yield return waveform.ChannelName;
            }
            else
            {
                yield return DataDepotStrings.Data;
            }
        }

        #endregion Serialization Helper Functions

        #region Waveform Serialization Helper Functions

        /// <summary>
        /// Gets waveform unit serialized
        /// </summary>
        /// <param name="waveform">Waveform</param>
        /// <param name="forDisplay">A flag indicating whether the value should be formatted for display or not</param>
        /// <returns>Waveform's unit serialized</returns>
        private IEnumerable<string> EnumerateWaveformUnitAsString(AnalogWaveform<T> waveform, bool forDisplay)
        {
            yield return DataDepotStrings.Unit;
            // The unit cell is the second element of the pair, after the localized "Unit" label.
            yield return DataSerializationHelper.ScalarToString(PFTypes.String, waveform.UnitDescription, forDisplay);
        }

        /// <summary>
        /// Gets waveform timestamp serialized
        /// </summary>
        /// <param name="waveform">Waveform</param>
        /// <param name="forDisplay">A flag indicating whether the value should be formatted for display or not</param>
        /// <returns>Waveform's timestamp serialized</returns>
        private IEnumerable<string> EnumerateWaveformTimestampAsString(AnalogWaveform<T> waveform, bool forDisplay)
        {
            yield return DataDepotStrings.Timestamp;

            // With no timestamp the value cell is empty, yet the row keeps its two cells so that
            // the column positions stay aligned.
            if (waveform.PrecisionTiming.HasTimeStamp)
            {
                yield return this.SerializeValue(PFTypes.Timestamp, waveform.PrecisionTiming.StartTime, forDisplay);
            }
            else
            {
                yield return string.Empty;
            }
        }

        /// <summary>
        /// Gets waveform interval serialized
        /// </summary>
        /// <param name="waveform">Waveform</param>
        /// <returns>Waveform's interval serialized</returns>
        private IEnumerable<string> EnumerateWaveformIntervalAsString(AnalogWaveform<T> waveform)
        {
            yield return DataDepotStrings.Interval;

            double deltaT = 0.0;
            if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                deltaT = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }

            // An irregular interval is written as 0. On reading, it comes back as a regular 0 s
            // interval.
            yield return deltaT.ToString(CultureInfo.CurrentCulture);
        }

        private string SerializeValue(ValriTor elementType, object value, bool forDisplay)
        {
            // For numeric values we use a special option to prevent rounding of the number
            if (!forDisplay && value is T)
            {
                return DataSerializationHelper.NumericToString(value as IFormattable);
            }
            
            return DataSerializationHelper.ScalarToString(elementType, value, forDisplay);
        }
        #endregion Waveform Serialization Helper Functions

        #region Deserialization

        /// <summary>
        /// Returns the deserialized output from string array
        /// </summary>
        /// <param name="input">Input stream from text file</param>
        /// <returns>Analog Waveform</returns>
        protected AnalogWaveform<T>[] DeserializeArrayOfWaveformsString(EnumeratedElementCollection input)
        {
            // Count includes the four header rows, so each waveform is sized to rows - 4 samples.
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

            // Each waveform uses a label/value column pair in every header row, so the waveform
            // count is half the column count.
            AnalogWaveform<T>[] waveforms = new AnalogWaveform<T>[timeStampLines.Count / 2];

            // Raw data created is created from the AnalogWaveform, not AnalogPlanarWaveform,
            // so the raw data will be a 1 dimensional array where each element has (3 + X) values
            T[][] rawData = new T[timeStampLines.Count][];

            // The plane index steps by two through label columns, and plane + 1 is the value
            // column.
            for (int plane = 0; plane < timeStampLines.Count; plane += 2)
            {
                PrecisionDateTime timestamp;

                bool hasTimeStamp = !String.IsNullOrEmpty(timeStampLines[plane + 1]);

                bool success = PrecisionDateTime.TryParse(timeStampLines[plane + 1], out timestamp);

                if (hasTimeStamp && !success)
                {
                    return null;
                }

                double time;

                success = double.TryParse(intervalLines[plane + 1], out time);

                if (!success)
                {
                    return null;
                }

                // The capacity is the row count minus the four header rows.
                waveforms[plane / 2] = new AnalogWaveform<T>(0, rows - 4);

                ValriTor valueType;

                string text = channelNameLines[plane + 1];

                if (!String.IsNullOrEmpty(text))
                {
                    waveforms[plane / 2].ChannelName = DataSerializationHelper.StringToScalar(text, out valueType) as string;
                }

                text = unitLines[plane + 1];

                if (!String.IsNullOrEmpty(text))
                {
                    waveforms[plane / 2].UnitDescription = DataSerializationHelper.StringToScalar(text, out valueType) as string;
                }

                // Timing is always rebuilt as a regular interval from the parsed interval and
                // start time.
                waveforms[plane / 2].PrecisionTiming = hasTimeStamp
                    ? PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(time), timestamp)
                    : PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(time));

                rawData[plane / 2] = new T[rows - 4];
            }

            // The same enumerator continues from the first data row after the four header reads.
            if (!ReadWaveformData(inputEnumerator, timeStampLines.Count, ref rawData))
            {
                return null;
            }

            for (int plane = 0; plane < timeStampLines.Count; plane += 2)
            {
                CommonExtensions.GetService<IAnalogWaveformService2<T>>(waveforms[plane / 2]).LoadData(rawData[plane / 2]);
            }

            return waveforms;
        }

        #endregion Deserialization
    }
}
