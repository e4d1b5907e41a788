/*
 * Adapts one complex waveform to the table-enumerator and deserializer contracts by delegating to
 * the base class's table layout. An instance is built in one of two roles: through
 * CreateEnumerator it wraps a ComplexWaveform<T> and serves rows, headers, cells and file output
 * from it, and through CreateDeserializer it wraps a parsed text table and turns it back into a
 * waveform with ParseInput. Members of one role read only that role's field, so the parameterless
 * instance is useful only for calling the two Create methods.
 */
#region Using Directives

using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;

using DataSerializationHelper = NationalInstruments.DataManagement.DataSerializationHelper;

#endregion

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Class to enumerate the complex waveform type
    /// </summary>
    /// <typeparam name="T">Type of Complex Waveform</typeparam>
    internal class ComplexWaveformEnumerator<T> : ComplexWaveformBaseEnumerator<T> where T : struct
    {
        #region Member Variables

		private ComplexWaveform<T> _waveform;

		private EnumeratedElementCollection _input;

        #endregion

        #region Public Properties

        public override int NumberOfRows
        {
            get
            {
                // Sample count plus the four header rows (timestamp, interval, channel name,
                // unit); for example, 100 samples give 104 rows.
                return GetNumberOfRowsForWaveform(_waveform);
            }
        }

        public override IEnumerable<string> TableHeaders
        {
            get
            {
                return EnumerateWaveformHeader(_waveform);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Enumerator role: only _waveform is set, so ParseInput is not meaningful on this
        /// instance.
        /// </summary>
        private ComplexWaveformEnumerator(ComplexWaveform<T> waveform)
        {
            _waveform = waveform;
        }

        /// <summary>
        /// Deserializer role: only _input is set, so the row, header, cell and write members are
        /// not meaningful here.
        /// </summary>
        private ComplexWaveformEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }

        public ComplexWaveformEnumerator()
        {
        }

        #endregion

        #region Create Enumerator or Deserializers

        public override IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            if (dataType.IsComplexAnalogWaveform())
            {
                var elementType = DataExtensions.GetValriTor(new T());

                // Accepts the data only when the element type of the waveform's "Y" field equals
                // the type of T; any other complex waveform type falls through to null.
                if (elementType.Equals(dataType.GetFields().First(f => f.GetName() == "Y").GetDataType().GetElementType()))
                {
                    return new ComplexWaveformEnumerator<T>(data as ComplexWaveform<T>);
                }
            }

            return null;
        }

        public override IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            // Requires the first row to hold exactly two cells, a label plus one value, so
            // deserialization reads it as a single plane.
            if (input != null
                && input.Any()
                && input.First().Count == 2
                && RepresentsWaveform(input, 0))
            {
                return new ComplexWaveformEnumerator<T>(input);
            }

            return null;
        }

        #endregion

        #region Write to File

        public override void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            IEnumerator<IEnumerable<string>> iterator = null;

            iterator = EnumerateWaveformForWriter(_waveform).GetEnumerator();

            while (iterator.MoveNext())
            {
                // Each enumerated line becomes one file line: the four header lines first, then
                // one line per sample.
                writer.WriteMultipleElementLine(iterator.Current);
            }
        }

        #endregion

        #region Dynamic data serialization

        public override string GetDataForCell(int row, int column)
        {
            // Not formatted for display and without absolute time, so sample rows show the
            // relative time deltaT * index.
            return GetCellOfWaveform(_waveform, false, false, row, column);
        }

        #endregion

        #region Deserialization

        public override object ParseInput()
        {
            ComplexWaveform<T>[] arrWaveforms = DeserializeArrayOfWaveformsString(_input);

            if (arrWaveforms == null)
            {
                return null;
            }

            // Only one waveform can exist because CreateDeserializer admitted only a two-cell
            // first row.
            return arrWaveforms[0];
        }

        #endregion Deserialization
    }
}
