using System;
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Provides methods to create a data enumerator.
    /// </summary>
    public static class DataEnumeratorFactory
    {
        /// <summary>
        /// Candidates are tried in list order and the first non-null match wins. Specific types
        /// must stay ahead of the general JaggedArrayEnumerator and ArrayEnumerator, and
        /// ScalarEnumerator is checked first. Reordering can change which enumerator or
        /// deserializer handles a value.
        /// </summary>
        private static readonly IEnumerable<IDataSerializationFactory> _enumeratorPrototypes =
            new List<IDataSerializationFactory> {            
            new ScalarEnumerator(), // simply write a string value to the file
            // non-complex waveform types all have different serialization APIs 
            new AnalogWaveformEnumerator<UInt16>(),
            new AnalogWaveformEnumerator<UInt32>(),
            new AnalogWaveformEnumerator<UInt64>(),
            new AnalogWaveformEnumerator<Int16>(),
            new AnalogWaveformEnumerator<Int32>(),
            new AnalogWaveformEnumerator<Int64>(),
            new AnalogWaveformEnumerator<Single>(),
            new AnalogWaveformEnumerator<Double>(),

            // complex types do not need a generic version
            new ComplexWaveformEnumerator<ComplexSingle>(),
            new ComplexWaveformEnumerator<ComplexDouble>(),
            
            new AnalogWaveformArrayEnumerator<UInt16>(),
            new AnalogWaveformArrayEnumerator<UInt32>(),
            new AnalogWaveformArrayEnumerator<UInt64>(),
            new AnalogWaveformArrayEnumerator<Int16>(),
            new AnalogWaveformArrayEnumerator<Int32>(),
            new AnalogWaveformArrayEnumerator<Int64>(),
            new AnalogWaveformArrayEnumerator<Single>(),
            new AnalogWaveformArrayEnumerator<Double>(),            
            
            // complex types do not need a generic version
            new ComplexWaveformArrayEnumerator<ComplexSingle>(),
            new ComplexWaveformArrayEnumerator<ComplexDouble>(),
            
            // handle numeric jagged arrays
            new NumericJaggedArrayEnumerator<UInt16>(),
            new NumericJaggedArrayEnumerator<UInt32>(),
            new NumericJaggedArrayEnumerator<UInt64>(),
            new NumericJaggedArrayEnumerator<Int16>(),
            new NumericJaggedArrayEnumerator<Int32>(),
            new NumericJaggedArrayEnumerator<Int64>(),
            new NumericJaggedArrayEnumerator<Single>(),
            new NumericJaggedArrayEnumerator<Double>(),
            new NumericJaggedArrayEnumerator<ComplexSingle>(),
            new NumericJaggedArrayEnumerator<ComplexDouble>(),
            new JaggedArrayEnumerator(),
            
            // handle numeric 2D arrays
            new NumericArrayEnumerator<UInt16>(),
            new NumericArrayEnumerator<UInt32>(),
            new NumericArrayEnumerator<UInt64>(),
            new NumericArrayEnumerator<Int16>(),
            new NumericArrayEnumerator<Int32>(),
            new NumericArrayEnumerator<Int64>(),
            new NumericArrayEnumerator<Single>(),
            new NumericArrayEnumerator<Double>(),
            new NumericArrayEnumerator<ComplexSingle>(),
            new NumericArrayEnumerator<ComplexDouble>(),
            new ArrayEnumerator()
            };

        /// <summary>
        /// Gets the data enumerator for the specified data element.
        /// </summary>
        /// <param name="dataElement">The data element.</param>
        /// <returns>An instance of IDataEnumerator or null, if no compatible enumerator can be found.</returns>
        public static IDataEnumerator GetDataEnumerator(IDataElement dataElement)
        {
            return GetDataEnumerator(dataElement.Value, false);
        }

        /// <summary>
        /// Gets the data enumerator using the specified data model. Non one-based tables do not specify a column header, one-based tables specify column headers starting with 1.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <param name="oneBasedTable">if set to <c>true</c> creates an enumerator for a one-based table.</param>
        /// <returns>
        /// An instance of IDataEnumerator or null, if no compatible enumerator can be found.
        /// </returns>
        public static IDataEnumerator GetDataEnumerator(object value, bool oneBasedTable)
        {
            // The type is taken from the value itself, so value must not be null here.
            return GetDataEnumeratorInternal(value.GetValriTor(), value, oneBasedTable);
        }

        /// <summary>
        /// Gets the data enumerator using the specified data type. Non one-based tables do not specify a column header, one-based tables specify column headers starting with 1.
        /// </summary>
        /// <param name="dataType">The data model.</param>
        /// <param name="value">The data.</param>
        /// <param name="oneBasedTable">if set to <c>true</c> creates an enumerator for a one-based table.</param>
        /// <returns>
        /// An instance of IDataEnumerator or null, if no compatible enumerator can be found.
        /// </returns>
        private static IDataEnumerator GetDataEnumeratorInternal(ValriTor dataType, object value, bool oneBasedTable)
        {
            foreach (var enumerator in _enumeratorPrototypes)
            {
                // Each prototype returns null when it cannot handle the type, and that lets the
                // search move on to the next one.
                var instance = enumerator.CreateEnumerator(value, dataType, oneBasedTable);
                if (instance != null)
                {
                    return instance;
                }
            }

            return null;
        }
        /// <summary>
        /// Determines whether or not this type is supported by this factory.
        /// 
        /// This does not check to make sure that the data conforms to the type being passed in.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <returns>True if an enumerator exists for the type; otherwise false.</returns>
        public static bool SupportsType(ValriTor type)
        {
            // A null value is passed with the type alone, so prototypes must decide from the type
            // without touching the data.
            return GetDataEnumeratorInternal(type, null, false) != null;
        }

        /// <summary>
        /// This yields exactly two headers: "Time", then the channel name, or "Data" when the
        /// waveform is not float or double or has no name.
        /// </summary>
        private static IEnumerable<string> EnumerateWaveformHeader(object data)
        {
            yield return "Time";
            var floatWaveform = data as AnalogWaveform<float>;
            var doubleWaveform = data as AnalogWaveform<double>;

            var name = string.Empty;
            if (floatWaveform != null)
            {
                name = floatWaveform.ChannelName;
            }
            else if (doubleWaveform != null)
            {
                name = doubleWaveform.ChannelName;
            }

            if (!string.IsNullOrEmpty(name))
            {
                yield return name;
            }
            else
            {
                yield return "Data";
            }
        }

        /// <summary>
        /// Gets the data for the specified list of enumerated strings.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>The data or null if no deserializer can parse the input.</returns>
        public static object DeserializeEnumeratedStrings(EnumeratedElementCollection file)
        {
            foreach (var iterator in _enumeratorPrototypes)
            {
                // A deserializer that accepts the shape but fails in ParseInput does not stop the
                // search; later prototypes still get a chance.
                var deserializer = iterator.CreateDeserializer(file);
                if (deserializer != null)
                {
                    var data = deserializer.ParseInput();
                    if (data != null)
                    {
                        return data;
                    }
                }
            }

            return null;
        }
    }
}
