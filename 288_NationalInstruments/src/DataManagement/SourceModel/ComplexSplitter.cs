/*
 * Turns complex-valued data into real-valued shapes that plotting code can consume.
 * SplitComplexData tests the value's type descriptor in a fixed order: 1D array, 2D array, jagged
 * array, single complex waveform, then 1D array of complex waveforms. It dispatches to the first
 * match and returns anything else as is. Array splits pattern-match the concrete element type,
 * pair it with a ComplexWrappers converter, and write real and imaginary parts into new
 * interleaved arrays. Waveform splits use cached makers to get a delegate for the waveform's
 * runtime data type, then return an array of real and imaginary waveforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// A helper class for splitting complex data
    /// </summary>
    public static class ComplexSplitter
    {
        /// <summary>
        /// Cached maker that, given a data type through Make, yields a delegate from object to the
        /// list built by GetWaveformsFromComplexWaveform for that type; SplitComplexWaveform needs
        /// it because the waveform's generic argument is only known at runtime.
        /// </summary>
        private static readonly IGenericMaker<Func<object, IList<AnalogWaveform<double>>>> _splitComplexWaveformMaker =
            GenericMemberUtility.CreateMethodMaker<object, IList<AnalogWaveform<double>>>
            (
                () => GetWaveformsFromComplexWaveform<double>(null)
            );

        /// <summary>
        /// Same kind of maker as above, but bound to GetWaveformsFromComplexWaveformArray;
        /// SplitArrayOfComplexWaveforms uses it.
        /// </summary>
        private static readonly IGenericMaker<Func<object, IList<AnalogWaveform<double>>>> _splitComplexWaveformArrayMaker =
            GenericMemberUtility.CreateMethodMaker<object, IList<AnalogWaveform<double>>>
            (
                () => GetWaveformsFromComplexWaveformArray<double>(null)
            );

        /// <summary>
        /// Splits the complex data apart into other types that can be plotted.  The output should be plottable in Express and Script UI elements
        /// </summary>
        /// <remarks>
        /// This method splits complex 1D and 2D arrays into arrays of doubles.  It also splits complex jagged arrays into arrays of arrays of double.
        /// Finally, it splits a single complex waveform into a Array (1D) of two waveforms: the real waveform and the imaginary waveform.
        /// </remarks>
        /// <param name="value">the value to be split</param>
        public static object SplitComplexData(object value)
        {
            // The first matching check wins; e.g. a ComplexDouble[] matches here and comes back as
            // a double[2, n].
            if(IsComplex1DArray(value)){
                return SplitComplex1DArray(value);
            }else if(IsComplex2DArray(value)){
                return SplitComplex2DArray(value);
            }else if(IsComplexJaggedArray(value)){
                return SplitComplexJaggedArray(value);
            }else if(DataExtensions.GetValriTor(value).IsComplexAnalogWaveform()){
                return SplitComplexWaveform(value);
            }else if(DataExtensions.GetValriTor(value).IsArrayOfType(type => type.IsComplexAnalogWaveform(), 1)){
                return SplitArrayOfComplexWaveforms(value);
            }
            // Values of every other type are handed back unchanged, so callers can pass any value
            // through this method.
            return value;
        }

        /// <summary>
        /// Returns a list of waveforms from a complex waveform by splitting the complex data into real and imaginary
        /// </summary>
        public static IList<AnalogWaveform<double>> GetWaveformsFromComplexWaveform<T>(ComplexWaveform<T> complexWaveform)
        {
            // The list always has two entries: the real-part waveform first, then the
            // imaginary-part waveform, each fetched with the same false argument.
            var waveforms = new List<AnalogWaveform<double>>();
            waveforms.Add(complexWaveform.GetRealDataWaveform(false));
            waveforms.Add(complexWaveform.GetImaginaryDataWaveform(false));
            return waveforms;
        }

        private static IList<AnalogWaveform<double>> GetWaveformsFromComplexWaveformArray<T>(ComplexWaveform<T>[] complexWaveforms)
        {
            IList<AnalogWaveform<double>> waveforms = new List<AnalogWaveform<double>>();
            // Each input waveform adds two consecutive entries, so n waveforms give 2n in the
            // order real0, imag0, real1, imag1 and so on.
            complexWaveforms.ForEach(x => waveforms.AddRange(GetWaveformsFromComplexWaveform(x)));
            return waveforms;
        }

        private static bool IsComplex1DArray(object value)
        {
            return DataExtensions.GetValriTor(value).IsArrayOfType(t => t.IsComplex(), 1);
        }

        private static bool IsComplex2DArray(object value)
        {
            return DataExtensions.GetValriTor(value).IsArrayOfType(t => t.IsComplex(), 2);
        }

        private static bool IsComplexJaggedArray(object value)
        {
            // Matches a 1D array whose elements are themselves 1D arrays of a complex type, that
            // is T[][], but not a rank-2 array.
            return DataExtensions.GetValriTor(value).IsArrayOfType(outerType => outerType.IsArrayOfType(innerType => innerType.IsComplex(), 1), 1);
        }

        private static object SplitComplex1DArray(object value)
        {
            // The descriptor check has already passed; this switch only picks the converter for
            // the concrete CLR element type. A complex array of any other CLR type reaches default
            // and is returned unsplit.
            switch(value){
                case ComplexNumber[] complexNumberArray:
                    return SplitComplex1DArray(complexNumberArray, ComplexWrappers.ComplexNumberWrapper);
                case ComplexDouble[] complexDoubleArray:
                    return SplitComplex1DArray(complexDoubleArray, ComplexWrappers.ComplexDoubleWrapper);
                case ComplexSingle[] complexSingleArray:
                    return SplitComplex1DArray(complexSingleArray, ComplexWrappers.ComplexSingleWrapper);
                default:
                    return value;
            }
        }

        private static object SplitComplex1DArray<TComplex, TReal>(TComplex[] complexData, Func<TComplex,ComplexValue<TReal>> getValues)
        {
            // Row 0 holds real parts and row 1 imaginary parts; e.g. [1+2i, 3+4i] becomes {{1, 3},
            // {2, 4}}, and an empty input gives a 2 x 0 array.
            var output = new TReal[2, complexData.Length];
            for(int i = 0; i < complexData.Length; i++)
            {
                var complexValue = getValues.Invoke(complexData[i]);
                output[0, i] = complexValue.Real;
                output[1, i] = complexValue.Imaginary;
            }
            return output;
        }

        private static object SplitComplex2DArray(object value)
        {
            switch(value){
                case ComplexNumber[,] complexNumberArray:
                    return SplitComplex2DArray(complexNumberArray, ComplexWrappers.ComplexNumberWrapper);
                case ComplexDouble[,] complexDoubleArray:
                    return SplitComplex2DArray(complexDoubleArray, ComplexWrappers.ComplexDoubleWrapper);
                case ComplexSingle[,] complexSingleArray:
                    return SplitComplex2DArray(complexSingleArray, ComplexWrappers.ComplexSingleWrapper);
                default:
                    return value;
            }
        }

        private static object SplitComplex2DArray<TComplex, TReal>(TComplex[,] complexData, Func<TComplex, ComplexValue<TReal>> getValues)
        {
            int firstDimension = complexData.GetLength(0);
            int secondDimension = complexData.GetLength(1);
            // Each input row i becomes output rows 2i (real) and 2i+1 (imaginary), so an m x n
            // input gives a 2m x n output; e.g. input row 1 fills rows 2 and 3.
            var output = new TReal[firstDimension * 2, secondDimension];
            for(int i = 0; i < firstDimension; i++)
            {
                int firstDimensionStart = i * 2;
                for(int j = 0; j < secondDimension; j++)
                {
                    var complexValue = getValues.Invoke(complexData[i, j]);
                    output[firstDimensionStart, j] = complexValue.Real;
                    output[firstDimensionStart + 1, j] = complexValue.Imaginary;
                }
            }
            return output;
        }

        private static object SplitComplexJaggedArray(object value)
        {
            switch(value){
                case ComplexNumber[][] complexNumberArray:
                    return SplitComplexJaggedArray(complexNumberArray, ComplexWrappers.ComplexNumberWrapper);
                case ComplexDouble[][] complexDoubleArray:
                    return SplitComplexJaggedArray(complexDoubleArray, ComplexWrappers.ComplexDoubleWrapper);
                case ComplexSingle[][] complexSingleArray:
                    return SplitComplexJaggedArray(complexSingleArray, ComplexWrappers.ComplexSingleWrapper);
                default:
                    return value;
            }
        }

        private static object SplitComplexJaggedArray<TComplex, TReal>(TComplex[][] complexData, Func<TComplex, ComplexValue<TReal>> getValues)
        {
            // Uses the same interleaving as the 2D case, but rows may differ in length. Each inner
            // array of length k yields two new arrays of length k at positions 2i and 2i+1; e.g.
            // [[a], [b, c]] gives four rows of lengths 1, 1, 2 and 2.
            var output = new TReal[2 * complexData.Length][];
            for(int i = 0; i < complexData.Length; i++)
            {
                int innerCount = complexData[i].Length;
                int firstIndex = i * 2;
                output[firstIndex] = new TReal[innerCount];
                output[firstIndex + 1] = new TReal[innerCount];
                for(int j = 0; j < innerCount; j++)
                {
                    var complexValue = getValues.Invoke(complexData[i][j]);
                    output[firstIndex][j] = complexValue.Real;
                    output[firstIndex + 1][j] = complexValue.Imaginary;
                }
            }
            return output;
        }

        private static object SplitComplexWaveform(object value)
        {
            if(value is IWaveform waveform){
                // The waveform's DataType selects the generic instantiation, and the two-entry
                // list is converted to an array before it is returned.
                return _splitComplexWaveformMaker.Make(waveform.DataType).Invoke(value).ToArray();
            }
            return value;
        }

        private static object SplitArrayOfComplexWaveforms(object value)
        {
            // An empty array is returned as is because it has no first element to supply a data
            // type. The first element's DataType is applied to the whole array.
            if(value is IWaveform[] waveforms && waveforms.Length > 0){
                return _splitComplexWaveformArrayMaker.Make(waveforms[0].DataType).Invoke(value).ToArray();
            }
            return value;
        }
    }
}
