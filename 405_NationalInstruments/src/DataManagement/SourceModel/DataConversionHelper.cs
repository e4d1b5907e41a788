using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Helper extension methods to help convert between DataDepot waveform types and more standard SCT types.
    /// </summary>
        public static class DataConversionHelper
    {
        /// <summary>
        /// Checks whether the data type passed is of type similar to that returned by FormattingSpectralMeasurement node
        /// </summary>
        /// <param name="type">The data type of signal</param>
        /// <returns> the boolean value indicating whether the type is matching with said cluster</returns>
        public static bool IsSpectralMeasurementData(ValriTor type)
        {
            // Matches only a cluster of exactly three fields in this order: double, double, then a
            // 1D double array. Any other order, a missing field or a fourth field gives false.
            if (type.IsCluster())
            {
                var enumerator = type.GetFields().GetEnumerator();

                // the below then block is linear therefore the time complexity is O(n), where n is the number of types in the cluster, which is 4
                if (enumerator.MoveNext()) 
                {
                    if (enumerator.Current.GetDataType().IsDouble())
                    {
                        if (enumerator.MoveNext()) 
                        {
                            if (enumerator.Current.GetDataType().IsDouble())
                            {
                                if (enumerator.MoveNext())
                                {
                                    if (enumerator.Current.GetDataType().EqualsWithoutModifiers(PFTypes.DoubleArray1D))
                                    {
                                        // A further field means the cluster is longer than the
                                        // expected shape, so it is rejected.
                                        return !enumerator.MoveNext();
                                    }
                                }
                            }
                        }
                    }                   
                }                                
            }
            return false;
        }

        /// <summary>
        /// Checks the ValriTor of the passed data item to see if it is an Array of Custom types of Analog Waveform
        /// </summary>
        /// <param name="dataElement"> The current data element </param>        
        /// <returns> A boolean true if the current data element is an array type of Analog Waveform </returns>
        public static bool IsAnalogWaveformArray(IDataElement dataElement)
        {
            // Only the element type of a plain array is checked; a single waveform that is not in
            // an array gives false.
            var type = dataElement.DataType;
            return type.IsArray() && type.GetElementType().IsAnalogWaveform();
        }

        /// <summary>
        /// Converts known complex data types to format expected by express vi configuration (converts an array of complex values to a corresponding 2D array of real values)\
        /// Converts known Complex data types to Waveform array types of format expected by express vi configuration 
        /// </summary>
        /// <param name="value">The complex values to convert</param>        
        /// <returns>The converted value. If no conversion is required, the object is returned as-is.</returns>
        public static object ConvertComplexData(object value)
        {
            // Rank matters here: a 1D complex array becomes two rows, real then imaginary. For
            // example, [1+2i, 3+4i] gives {{1,3},{2,4}}.
            if (value.GetValriTor().IsArrayOfType(type => type.IsComplex(), 1))
            {
                NationalInstruments.DataValues.ComplexNumber[] complexNumbers = value as NationalInstruments.DataValues.ComplexNumber[];
                if (complexNumbers != null)
                {
                    // Row 0 holds the real parts and row 1 the imaginary parts, so the column
                    // count equals the input length. An empty input gives a 2 by 0 array.
                    NationalInstruments.DataValues.Number[,] realData = new NationalInstruments.DataValues.Number[2, complexNumbers.Length];
                    for (int i = 0; i < complexNumbers.Length; i++)
                    {
                        realData[0, i] = complexNumbers[i].Real;
                        realData[1, i] = complexNumbers[i].Imaginary;
                    }
                    return realData;
                }

                ComplexDouble[] complexDouble = value as ComplexDouble[];
                if (complexDouble != null)
                {
                    double[,] realData = new double[2, complexDouble.Length];
                    for (int i = 0; i < complexDouble.Length; i++)
                    {
                        realData[0, i] = complexDouble[i].Real;
                        realData[1, i] = complexDouble[i].Imaginary;
                    }
                    return realData;
                }

                // The element type carries through: a single-precision input gives a float result,
                // not double.
                ComplexSingle[] complexSingle = value as ComplexSingle[];
                if (complexSingle != null)
                {
                    float[,] realData = new float[2, complexSingle.Length];
                    for (int i = 0; i < complexSingle.Length; i++)
                    {
                        realData[0, i] = complexSingle[i].Real;
                        realData[1, i] = complexSingle[i].Imaginary;
                    }
                    return realData;
                }
            }

            else if (value.GetValriTor().IsArrayOfType(type => type.IsComplex(), 2))
            {
                NationalInstruments.DataValues.ComplexNumber[,] complexNumbers = value as NationalInstruments.DataValues.ComplexNumber[,];
                if (complexNumbers != null)
                {
                    NationalInstruments.DataValues.Number[,] realData = new NationalInstruments.DataValues.Number[2 * complexNumbers.GetLength(0), complexNumbers.GetLength(1)];
                    for (var i = 0; i < complexNumbers.GetLength(0); i++)
                        for (var j = 0; j < complexNumbers.GetLength(1); j++)
                        {
                            realData[i * 2, j] = complexNumbers[i, j].Real;
                            realData[i * 2 + 1, j] = complexNumbers[i, j].Imaginary;
                        }

                    return realData;
                }

                ComplexDouble[,] complexDouble = value as ComplexDouble[,];
                if (complexDouble != null)
                {
                    double[,] realData = new double[2 * complexDouble.GetLength(0), complexDouble.GetLength(1)];
                    for (var i = 0; i < complexDouble.GetLength(0); i++)
                        for (var j = 0; j < complexDouble.GetLength(1); j++)
                        {
                            realData[i * 2, j] = complexDouble[i, j].Real;
                            realData[i * 2 + 1, j] = complexDouble[i, j].Imaginary;
                        }

                    return realData;
                }

                ComplexSingle[,] complexSingle = value as ComplexSingle[,];
                if (complexSingle != null)
                {
                    float[,] realData = new float[2 * complexSingle.GetLength(0), complexSingle.GetLength(1)];
                    for (var i = 0; i < complexSingle.GetLength(0); i++)
                        for (var j = 0; j < complexSingle.GetLength(1); j++)
                        {
                            realData[i * 2, j] = complexSingle[i, j].Real;
                            realData[i * 2 + 1, j] = complexSingle[i, j].Imaginary;
                        }

                    return realData;
                }
            }

            // If a complex array matches none of the element types above, control falls through to
            // these waveform checks and then to returning the value unchanged.
            ComplexWaveform<NationalInstruments.DataValues.ComplexNumber> waveform1 = value as ComplexWaveform<NationalInstruments.DataValues.ComplexNumber>;
            if (waveform1 != null)
                return GetWaveformsFromComplexWaveform(waveform1).ToArray();

            ComplexWaveform<ComplexDouble> waveform2 = value as ComplexWaveform<ComplexDouble>;
            if (waveform2 != null)
                return GetWaveformsFromComplexWaveform(waveform2).ToArray();

            ComplexWaveform<ComplexSingle> waveform3 = value as ComplexWaveform<ComplexSingle>;
            if (waveform3 != null)
                return GetWaveformsFromComplexWaveform(waveform3).ToArray();

            // Each complex waveform in the array adds a real and an imaginary waveform, so N
            // inputs give 2N analog waveforms in the order real0, imag0, real1, imag1 and so on.
            ComplexWaveform<NationalInstruments.DataValues.ComplexNumber>[] waveformArray1 = value as ComplexWaveform<NationalInstruments.DataValues.ComplexNumber>[];
            if (waveformArray1 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                waveformArray1.ForEach(x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));
                return waveforms.ToArray();
            }

            ComplexWaveform<ComplexDouble>[] waveformArray2 = value as ComplexWaveform<ComplexDouble>[];
            if (waveformArray2 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                waveformArray2.ForEach(x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));
                return waveforms.ToArray();
            }

            ComplexWaveform<ComplexSingle>[] waveformArray3 = value as ComplexWaveform<ComplexSingle>[];
            if (waveformArray3 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                waveformArray3.ForEach(x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));
                return waveforms.ToArray();
            }

            // Values that are not complex are passed through untouched.
            return value;
        }

        /// <summary>
        /// Gets the Analog Waveforms of Real and Imaginary data from the Complex Waveform object passed
        /// </summary>
        /// <param name="complexWaveform">The custom type Complex Waveform object </param>                
        /// <returns>A list of waveforms of real and imaginary data of the custom type complex waveform</returns>
        public static IList<AnalogWaveform<double>> GetWaveformsFromComplexWaveform<T>(ComplexWaveform<T> complexWaveform)
        {
            // The order is fixed as real first, then imaginary; callers that pair or flatten these
            // waveforms rely on it.
            var waveforms = new List<AnalogWaveform<double>>();
            waveforms.Add(complexWaveform.GetRealDataWaveform(false));
            waveforms.Add(complexWaveform.GetImaginaryDataWaveform(false));
            return waveforms;
        }
    }
}
