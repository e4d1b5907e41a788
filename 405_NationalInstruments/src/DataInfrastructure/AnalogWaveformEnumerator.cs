using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// The <see cref="AnalogWaveformEnumerator{T}"/> class is a for serializing and deserializing analog waveform types
    /// </summary>
    /// <typeparam name="T">The type of element that the sample values for the waveform are stored in.</typeparam>
    internal class AnalogWaveformEnumerator<T> : AnalogWaveformBaseEnumerator<T> where T : struct
    {
        /// <summary>
        /// Set only on the serializing path. The deserializing constructor sets _input instead, so
        /// each instance uses just one of the two fields.
        /// </summary>
        private NationalInstruments.AnalogWaveform<T> _waveform;
        private EnumeratedElementCollection _input;

        /// <summary>
        ///  Exposes a parameterless constructor to be used by the Reflection API
        /// </summary>
        public AnalogWaveformEnumerator()
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="AnalogWaveformEnumerator{T}"/>
        /// </summary>
        /// <param name="waveform">The waveform to enumerate.</param>
        private AnalogWaveformEnumerator(NationalInstruments.AnalogWaveform<T> waveform)
        {
            _waveform = waveform;
        }

        /// <summary>
        /// Constructs an instance of <see cref="AnalogWaveformEnumerator{T}"/>
        /// </summary>
        /// <param name="input">waveform represented by collection of strings.</param>
        private AnalogWaveformEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }

        #region IDataEnumerator Members

        /// <summary>
        /// Gets the number of rows excluding the header.
        /// </summary>
        /// <value>An integer indicating the number of rows.</value>
        public override int NumberOfRows
        {
            get
            {
                // Only valid on an instance built from a waveform. On a deserializing instance
                // _waveform is null.
                return GetNumberOfRowsForWaveform(_waveform);
            }
        }

        /// <summary>
        /// Gets the table headers.
        /// </summary>
        /// <value>An IEnumerable of type string.</value>
        public override IEnumerable<string> TableHeaders
        {
            get
            {
                return EnumerateWaveformHeader(_waveform);
            }
        }

        /// <summary>
        /// Writes csv data for waveform to file using <see cref="IEnumeratorWriter"/> instance.
        /// </summary>
        /// <param name="writer">An instance of <see cref="IEnumeratorWriter"/> used to write CSV data.</param>
        public override void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            foreach (IEnumerable<string> rowForWriter in EnumerateWaveformForWriter(_waveform))
            {
                writer.WriteMultipleElementLine(rowForWriter);
            }
        }

        /// <summary>
        /// Gets a particular cell elements in a column for a given row.
        /// </summary>
        /// <param name="row">The row count without regard of the header row.</param>
        /// <param name="column">The column count without regards of series header information.</param>
        /// <returns>
        /// The data formatted as a string.
        /// </returns>
        public override string GetDataForCell(int row, int column)
        {
            return GetCellOfWaveform(_waveform, row, column);
        }
        #endregion

        #region IDataDeserializer Members

        /// <summary>
        /// Converts the input into an analog waveform
        /// </summary>
        /// <returns> The analog waveform. Returns null if file is malformed or not representative of an analog waveform</returns>
        public override object ParseInput()
        {
            // The input is read as an array of waveforms, and only the first one is returned. Null
            // means the input was rejected.
            NationalInstruments.AnalogWaveform<T>[] waveformData = DeserializeArrayOfWaveformsString(_input);
            if (waveformData == null)
            {
                return null;
            }
            return waveformData[0];
        }
        #endregion

        #region IDataSerializationFactory Members

        /// <summary>
        /// Returns an instance of an <see cref="IDataEnumerator"/> if the object is a valid waveform.
        /// </summary>
        /// <param name="data"> The object T write to the file.</param>
        /// <param name="dataType">The type of the object.</param>
        /// <param name="oneBasedTable">Flag determining whether or not the table being written should be one based.</param>
        /// <returns> an instance of an <see cref="IDataEnumerator"/> if the object is a valid waveform, null otherwise</returns>
        public override IDataEnumerator CreateEnumerator(object data, DataTypes.ValriTor dataType, bool oneBasedTable)
        {
            if (dataType.IsAnalogWaveform())
            {
                // The waveform's sample type must equal T. Otherwise another generic instantiation
                // is left to claim it.
                if (default(T).GetValriTor().Equals(dataType.GetAnalogWaveformSampleType()))
                {
                    return new AnalogWaveformEnumerator<T>(data as NationalInstruments.AnalogWaveform<T>);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an instance of an <see cref="IDataDeserializer"/> if the object was serialized using this method.
        /// </summary>
        /// <param name="input"> The object to parse..</param>
        /// <returns>An instance of <see cref="AnalogWaveformEnumerator{T}"/> if it is a valid waveform, otherwise null.</returns>
        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            if (input != null && input.Any())
            {
                // Format has 2 columns width and the rest is the channel, unit, sample
                if (input.First().Count == 2 &&
                    RepresentsWaveform(input, 0))
                {
                    return new AnalogWaveformEnumerator<T>(input);
                }
            }
            return null;
        }
        #endregion
    }
}
