/*
 * Exposes a one-dimensional array of analog waveforms as a table with two columns per waveform,
 * writes that table through an IEnumeratorWriter, and parses a table back into waveforms. An
 * instance made with the public constructor acts as a factory: CreateEnumerator and
 * CreateDeserializer check their input and return a new instance built by a private constructor.
 * That instance holds either the waveform array or the parsed input, never both. NumberOfRows,
 * TableHeaders, GetDataForCell and WriteDataToFile read _waveformArray, while ParseInput reads
 * _input, so each instance should only be used for the side it was created for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// This enumerator deals with arrays of analog waveforms.
    /// </summary>
    /// <typeparam name="T">Sample type of the analog waveform.</typeparam>
    internal class AnalogWaveformArrayEnumerator<T> : AnalogWaveformBaseEnumerator<T> where T : struct
    {
        /// <summary>
        /// Set only by the constructor that CreateEnumerator uses; it stays null on factory and
        /// deserializer instances.
        /// </summary>
        private AnalogWaveform<T>[] _waveformArray;
        /// <summary>
        /// Set only by the constructor that CreateDeserializer uses; it stays null on enumerator
        /// instances.
        /// </summary>
        private EnumeratedElementCollection _input;
 
        #region Overrides of DataEnumeratorBase
        /// <inheritdoc />
        public override int NumberOfRows
        {
            get
            {
                // The table is as tall as the longest waveform. An empty array has zero rows.
                return _waveformArray.Select(wfm => GetNumberOfRowsForWaveform(wfm)).DefaultIfEmpty(0).Max();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> TableHeaders
        {
            get
            {
                // Headers come out waveform by waveform in array order, which is the same order
                // GetDataForCell uses to map columns to waveforms.
                foreach (var waveform in _waveformArray)
                {
                    foreach (var header in EnumerateWaveformHeader(waveform))
                    {
                        yield return header;
                    }
                }
            }
        }
        
        /// <summary>
        /// Used by CreateEnumerator; _input stays null.
        /// </summary>
        private AnalogWaveformArrayEnumerator(AnalogWaveform<T>[] waveformArray)
        {
            _waveformArray = waveformArray;
        }
        
        /// <summary>
        /// Used by CreateDeserializer; _waveformArray stays null.
        /// </summary>
        private AnalogWaveformArrayEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogWaveformArrayEnumerator{T}"/> class.
        /// </summary>
        public AnalogWaveformArrayEnumerator()
        {}

        #region Overrides of AnalogWaveformBaseEnumerator<T>

        /// <inheritdoc />
        public override IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            // Only rank-one arrays of analog waveforms qualify; any other data type returns null.
            if (dataType.IsArray()
                && dataType.GetElementType().IsAnalogWaveform()
                && dataType.GetRank() == 1)
            {
                var elementType = dataType.GetElementType();
                // The sample type taken from a default T must equal the element's sample type, so
                // an enumerator for double accepts only arrays of double waveforms.
                var sampleType = new T().GetValriTor();
                if (sampleType.Equals(elementType.GetAnalogWaveformSampleType()))
                {
                    return new AnalogWaveformArrayEnumerator<T>(data as AnalogWaveform<T>[]);
                }
            }
            return null;
        }

        /// <inheritdoc />
        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            if (input == null || input.FirstOrDefault() == null)
            {
                return null;
            }
            
            // The number of elements in the first line, which is the header row width.
            var firstLineNumber = input.First().Count;

            // The first line must hold an even count of at least 3, which in effect means at least
            // 4. For example, 4 is accepted, while 2 and 5 are rejected.
            if (firstLineNumber < 3 || firstLineNumber % 2 != 0)
            {
                return null;
            }

            // The first line may not be wider than the counted table columns, and that count must
            // also be even.
            var tableColumns = CountWaveformColumns(input);
            if (firstLineNumber > tableColumns || tableColumns % 2 != 0)
            {
                return null;
            }

            return new AnalogWaveformArrayEnumerator<T>(input);
        }

        /// <inheritdoc />
        public override void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            // Null waveforms are dropped, and each remaining waveform gets one enumerator that
            // yields its rows as strings.
            var waveformEnums = 
                _waveformArray
                .Where(w => w != null)
                .Select(waveform => EnumerateWaveformForWriter(waveform).GetEnumerator())
                .ToArray();
            
            // Each pass advances every enumerator once. An exhausted waveform adds two blank cells
            // so that later waveforms stay in their columns. With waveforms of 3 and 1 rows,
            // passes 2 and 3 write blanks for the second waveform. Pass 4 moves nothing, writes
            // nothing and ends the loop.
            bool atLeastOneElementMoved = true;
            while (atLeastOneElementMoved)
            {
                var combinedElements = new List<string>();
                atLeastOneElementMoved = false;
                foreach (var enumerator in waveformEnums)
                {
                    if (enumerator.MoveNext())
                    {
                        combinedElements.AddRange(enumerator.Current);
                        atLeastOneElementMoved = true;
                    }
                    else
                    {
                        combinedElements.AddRange(EnumerateWaveformBlankColumnsAsString());
                    }
                }
                if (atLeastOneElementMoved)
                {
                    writer.WriteMultipleElementLine(combinedElements);
                }
            }
        }
        #endregion

        /// <summary>
        /// Two blanks stand for the two columns that each waveform fills.
        /// </summary>
        private IEnumerable<string> EnumerateWaveformBlankColumnsAsString()
        {
            yield return string.Empty;
            yield return string.Empty;
        }

        /// <inheritdoc />
        public override string GetDataForCell(int row, int column)
        {
            //NumberOfColumns should be 2 in this case.
            const int numberOfColumns = 2; 

            // Column 5 maps to waveform 2 (5 / 2) and cell column 1 (5 % 2).
            var waveformIndex = column / numberOfColumns;
            var cellColumn = column % numberOfColumns;

            // A column past the last waveform yields an empty cell.
            if (_waveformArray.Length <= waveformIndex)
            {
                return string.Empty;
            }

            return GetCellOfWaveform(_waveformArray[waveformIndex], row, cellColumn);
        }

        /// <inheritdoc />
        public override object ParseInput()
        {
            // Reads _input, so this is only meaningful on an instance returned by
            // CreateDeserializer.
            return DeserializeArrayOfWaveformsString(_input);
        }
        #endregion
    }
}
