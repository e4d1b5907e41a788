/*
 * Classifies NI data types and flattens complex data into real-valued forms.
 * IsSpectralMeasurementData accepts only a cluster whose fields are, in order, a double, a double
 * and a 1D double array, with nothing after them. ConvertComplexData tries its cases in a fixed
 * order: 1D complex arrays, then 2D complex arrays, then single complex waveforms, then arrays of
 * complex waveforms. Each complex waveform is split into a real and an imaginary analog waveform
 * through GetWaveformsFromComplexWaveform. A value that matches no case is returned unchanged, and
 * the class keeps no state between calls.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Provides helper methods to convert and serialize data.
    /// </summary>
    public static class DataConversionHelper
    {
        /// <summary>
        /// Indicates whether the specified data type refers to spectral measurement data.
        /// </summary>
        /// <param name="type">NI data type.</param>
        /// <returns>True if the specified type refers to spectral measurement data.</returns>
        public static bool IsSpectralMeasurementData(ValriTor type)
        {
            // Anything that is not a cluster returns false at once, without looking at fields.
            if (type.IsCluster())
            {
                // The enumerator is advanced by hand so that field order is checked one step at a
                // time and a fourth field can still be detected; the using block disposes it on
                // every exit path.
                using (var fields = type.GetFields().GetEnumerator())
                {
                    if (fields.MoveNext())
                    {
                        if (fields.Current.GetDataType().IsDouble())
                        {
                            if (fields.MoveNext())
                            {
                                if (fields.Current.GetDataType().IsDouble())
                                {
                                    if (fields.MoveNext())
                                    {
                                        // The third field must match a 1D double array ignoring
                                        // modifiers, whereas the first two only need IsDouble.
                                        if (fields.Current.GetDataType().EqualsWithoutModifiers(PFTypes.DoubleArray1D))
                                        {
                                            // True only when there is no fourth field, so the
                                            // cluster has exactly three fields.
                                            return !fields.MoveNext();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached when a field has the wrong type or the cluster has fewer than three
                // fields.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether the data element contains analog waveform array data.
        /// </summary>
        /// <param name="dataElement">The data element.</param>
        /// <returns>True if the data element contains analog waveform array data; otherwise false.</returns>
        public static bool IsAnalogWaveformArray(IDataElement dataElement)
        {
            var type = dataElement.DataType;
            // The && short-circuits, so a non-array type returns false without its element type
            // being read.
            return type.IsArray() && type.GetElementType().IsAnalogWaveform();
        }

        /// <summary>
        /// Converts complex data to real data made of real and imaginary parts
        /// </summary>
        /// <param name="value">Complex data to convert</param>
        /// <returns>An array of waveforms or a 2XN array of numbers</returns>
        /// <remarks>Complex data can only be converted to Real or Real, Imaginary pairs.</remarks>
        public static object ConvertComplexData(object value)
        {
            // A 1D complex array whose runtime type is none of the three handled below leaves this
            // block and goes on to the later checks.
            if (value.GetValriTor().IsArrayOfType(type => type.IsComplex(), 1)) // is this a 1D array
            {
                if (value is ComplexNumber[])
                {
                    var input = (ComplexNumber[]) value;
                    // Row 0 takes the real parts and row 1 the imaginary parts; for example,
                    // [1+2i, 3+4i] becomes {{1, 3}, {2, 4}}.
                    var output = new Number[2, input.Length];
                    for (var i = 0; i < input.Length; i++)
                    {
                        output[0, i] = input[i].Real;
                        output[1, i] = input[i].Imaginary;
                    }

                    return output;
                }
                if (value is ComplexDouble[])
                {
                    var input = (ComplexDouble[]) value;
                    var output = new double[2, input.Length];
                    for (var i = 0; i < input.Length; i++)
                    {
                        output[0, i] = input[i].Real;
                        output[1, i] = input[i].Imaginary;
                    }

                    return output;
                }
                if (value is ComplexSingle[])
                {
                    var input = (ComplexSingle[]) value;
                    var output = new float[2, input.Length];
                    for (var i = 0; i < input.Length; i++)
                    {
                        output[0, i] = input[i].Real;
                        output[1, i] = input[i].Imaginary;
                    }

                    return output;
                }
            }
            if (value.GetValriTor().IsArrayOfType(type => type.IsComplex(), 2)) // is this a 2D array
            {
                if (value is ComplexNumber[,])
                {
                    var input = (ComplexNumber[,]) value;
                    // Each input row i becomes output rows 2i (real) and 2i+1 (imaginary). A 2x3
                    // input gives a 4x3 output, with input row 1 landing in rows 2 and 3.
                    var output = new Number[2 * input.GetLength(0), input.GetLength(1)];
                    for (var i = 0; i < input.GetLength(0); i++)
                    {
                        for (var j = 0; j < input.GetLength(1); j++)
                        {
                            output[i*2, j] = input[i, j].Real;
                            output[i*2 + 1, j] = input[i, j].Imaginary;
                        }
                    }

                    return output;
                }
                if (value is ComplexDouble[,])
                {
                    var input = (ComplexDouble[,]) value;
                    var output = new double[2*input.GetLength(0), input.GetLength(1)];
                    for (var i = 0; i < input.GetLength(0); i++)
                    {
                        for (var j = 0; j < input.GetLength(1); j++)
                        {
                            output[i*2, j] = input[i, j].Real;
                            output[i*2 + 1, j] = input[i, j].Imaginary;
                        }
                    }

                    return output;
                }
                if (value is ComplexSingle[,])
                {
                    var input = (ComplexSingle[,]) value;
                    var output = new float[2*input.GetLength(0), input.GetLength(1)];
                    for (var i = 0; i < input.GetLength(0); i++)
                    {
                        for (var j = 0; j < input.GetLength(1); j++)
                        {
                            output[i*2, j] = input[i, j].Real;
                            output[i*2 + 1, j] = input[i, j].Imaginary;
                        }
                    }

                    return output;
                }
            }
            // A single complex waveform yields a two-element array: the real waveform, then the
            // imaginary one.
            var complexArray1D1 = value as ComplexWaveform<ComplexNumber>;
            if (complexArray1D1 != null)
            {
                return GetWaveformsFromComplexWaveform(complexArray1D1).ToArray();
            }
            var complexArray1D2 = value as ComplexWaveform<ComplexDouble>;
            if (complexArray1D2 != null)
            {
                return GetWaveformsFromComplexWaveform(complexArray1D2).ToArray();
            }
            var complexArray1D3 = value as ComplexWaveform<ComplexSingle>;
            if (complexArray1D3 != null)
            {
                return GetWaveformsFromComplexWaveform(complexArray1D3).ToArray();
            }

            // For an array of n complex waveforms the result holds 2n analog waveforms, as
            // real/imaginary pairs in input order, always typed as AnalogWaveform<double>[].
            var complexArray2D1 = value as ComplexWaveform<ComplexNumber>[];
            if (complexArray2D1 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                complexArray2D1.ForEach(
                    x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));

                return waveforms.ToArray();
            }
            var complexArray2D2 = value as ComplexWaveform<ComplexDouble>[];
            if (complexArray2D2 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                complexArray2D2.ForEach(
                    x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));

                return waveforms.ToArray();
            }
            var complexArray2D3 = value as ComplexWaveform<ComplexSingle>[];
            if (complexArray2D3 != null)
            {
                IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
                complexArray2D3.ForEach(x => waveforms.AddRange(
                    GetWaveformsFromComplexWaveform(x)));

                return waveforms.ToArray();
            }

            // unknown type, just send the value back
            return value;
        }

        #region Returns a waveform from a complex waveform

        /// <summary>
        /// Gets the waveforms from a complex waveform
        /// </summary>
        /// <typeparam name="T">The type of the underlying array</typeparam>
        /// <param name="complexWaveform">The complex waveform</param>
        /// <returns>A list containing the waveforms</returns>
        public static IList<AnalogWaveform<double>> GetWaveformsFromComplexWaveform<T>(
            ComplexWaveform<T> complexWaveform)
        {
            var waveforms = new List<AnalogWaveform<double>>();

            // The real waveform is added before the imaginary one, and callers rely on that order
            // when pairing them.
            waveforms.Add(complexWaveform.GetRealDataWaveform(false));
            waveforms.Add(complexWaveform.GetImaginaryDataWaveform(false));

            return waveforms;
        }

        #endregion
    }
}
