/*
 * Exposes a one-dimensional array of complex waveforms as a table with two columns per waveform,
 * writes that table through an IEnumeratorWriter, and parses a table back into waveforms. The
 * instance made by the public constructor serves as a factory: CreateEnumerator and
 * CreateDeserializer validate their input and return a new instance that holds either the waveform
 * array or the parsed input. The table members and WriteDataToFile use _waveformArray, while
 * ParseInput uses _input, so an instance works only for the side it was created for.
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
    /// This enumerator deals with arrays of complex waveforms.
    /// </summary>
    /// <typeparam name="T">Type of the complex analog waveform.</typeparam>
    internal class ComplexWaveformArrayEnumerator<T> : ComplexWaveformBaseEnumerator<T> where T : struct
    {
        /// <summary>
        /// Set only by the constructor that CreateEnumerator uses; it is null otherwise.
        /// </summary>
        private ComplexWaveform<T>[] _waveformArray;
        /// <summary>
        /// Set only by the constructor that CreateDeserializer uses; it is null otherwise.
        /// </summary>
        private EnumeratedElementCollection _input;

        #region Overrides of DataEnumeratorBase

        /// <inheritdoc />
        public override int NumberOfRows
        {
            get 
            {
                // The table is as tall as the longest waveform. An empty array has no rows.
                return _waveformArray.Select(wfm => GetNumberOfRowsForWaveform(wfm)).DefaultIfEmpty(0).Max();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> TableHeaders
        {
            get
            {
                // Headers follow array order, which matches the way GetDataForCell maps columns to
                // waveforms.
                foreach (var waveform in _waveformArray)
                {
                    foreach (var header in EnumerateWaveformHeader(waveform))
                    {
                        yield return header;
                    }
                }
            }
        }

        private ComplexWaveformArrayEnumerator(ComplexWaveform<T>[] waveformArray)
        {
            _waveformArray = waveformArray;
        }

        private ComplexWaveformArrayEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexWaveformArrayEnumerator{T}"/> class.
        /// </summary>
        public ComplexWaveformArrayEnumerator()
        {}

        #region Overrides of ComplexWaveformBaseEnumerator<T>

        /// <inheritdoc />
        public override IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            // Only rank-one arrays of complex waveforms qualify; anything else returns null.
            if (dataType.IsArray()
                && dataType.GetElementType().IsComplexAnalogWaveform()
                && dataType.GetRank() == 1)
            {
                var elementType = dataType.GetElementType();
                var sampleType = new T().GetValriTor();
                // The sample type is read from the element type of the waveform's field named "Y",
                // and it must equal T's type. Without a field of that name, First throws.
                if (sampleType.Equals(elementType.GetFields().First(f => f.GetName() == "Y").GetDataType().GetElementType()))
                {
                    return new ComplexWaveformArrayEnumerator<T>(data as ComplexWaveform<T>[]);
                }
            }
            return null;
        }

        /// <inheritdoc />
        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            // Null or empty input is rejected before First is called.
            if (input == null || !input.Any())
            {
                return null;
            }

            var firstLineNumber = input.First().Count;

            // The first line needs an even count of at least 3, so in effect at least 4. For
            // example, 4 passes, while 2 and 5 fail.
            if ( firstLineNumber < 3 || firstLineNumber % 2 != 0)
            {
                return null;
            }

            // The counted table columns must be even and at least as many as the first line holds.
            var tableColumns = CountWaveformColumns(input);
            if (firstLineNumber > tableColumns || tableColumns % 2 != 0)
            {
                return null;
            }
            return new ComplexWaveformArrayEnumerator<T>(input);
        }

        /// <inheritdoc />
        public override void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            // Each waveform gets one enumerator that yields its rows as strings.
            var waveformEnums = _waveformArray.Select(waveform => EnumerateWaveformForWriter(waveform).GetEnumerator()).ToArray();
            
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
        /// Two blank cells match the two columns of one waveform.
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

            // Column 3 maps to waveform 1 (3 / 2) and cell column 1 (3 % 2).
            var waveformIndex = column / numberOfColumns;
            var cellColumn = column % numberOfColumns;

            return GetCellOfWaveform(_waveformArray[waveformIndex], false, false, row, cellColumn);
        }

        /// <inheritdoc />
        public override object ParseInput()
        {
            // Reads _input, so this is only meaningful on an instance from CreateDeserializer.
            return DeserializeArrayOfWaveformsString(_input);
        }
        #endregion
    }
}
