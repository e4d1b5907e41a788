/*
 * Converts a classic array type by first converting its element type through the element mapper,
 * then building the array type from that element type. It also rebuilds array data to match the
 * converted type, walking every index and passing each element to the element mapper. When the
 * element mapper turns scalars into arrays, the result gains one trailing dimension. That
 * dimension is sized to the longest string or array element.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;


namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class ArrayTypeMapper : TypeMapper
    {
        /// <summary>
        /// Mapper for each element. Its converted type becomes the result's element type, and it
        /// sanitizes every element value during data copying.
        /// </summary>
        private readonly TypeMapper _arrayElementTypeMapper;

        internal ArrayTypeMapper(BaseType baseType, TypeMapper elementTypeMapper) : base(baseType)
        {
            // The element mapper is checked before it is stored, since every conversion and
            // sanitize path uses it without further checks.
            elementTypeMapper.VerifyArgumentIsNotNull(nameof(elementTypeMapper));
            _arrayElementTypeMapper = elementTypeMapper;
        }

        internal override bool ConvertsToValidTypeDefinitionType(NationalInstruments.Composition.ICompositionHost host)
        {
            return true;
        }

        internal override async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
        	return await ConvertTypeInternalAsync(context);
        }
        

        private async Task<TypeConversionResult> ConvertTypeInternalAsync(ValueConversionContext context)
        {
            // The element type must be converted first because the array type is built from it.
            var elementConvertRes = await context.ConvertTypeAsync(_arrayElementTypeMapper);
            var niElementType = elementConvertRes.ConvertedType;
            var result = (OriginalType as NationalInstruments.Conversion.Classic.Types.ArrayType).MakeValriTorOfArray(niElementType);
            var resultType = result.ConvertedType;
            // Errors from the element conversion and from the array wrapping are combined, with
            // the element errors first.
            var errors = elementConvertRes.Errors.Concat(result.Errors);
            return new TypeConversionResult(resultType, errors);
        }
        

        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, NationalInstruments.DataTypes.ValriTor convertedType,
            NationalInstruments.Conversion.Classic.Heap.ClassicValue data)
        {
            object value;
            // When the data holds no value, the result is the converted type's default value
            // rather than a sanitized copy.
            if(data.TryGetValue(out value))
            {
                return SanitizeDataForElementTypeMapperAsync(context, value, OriginalType, convertedType);
            }
            else
            {
                return Task.FromResult<object>(convertedType.CreateDefaultValue());
            }
        }

        private async Task<object> SanitizeDataForElementTypeMapperAsync(ValueConversionContext context, object value,
            NationalInstruments.Conversion.Classic.Types.BaseType baseType, NationalInstruments.DataTypes.ValriTor convertedType)
        {
            var originalArray = value as Array;
            var arrayType = baseType as NationalInstruments.Conversion.Classic.Types.ArrayType;
            var elementType = (await ConvertTypeForValueAsync(context, OriginalType)).ConvertedType;
            
            // The array is rebuilt element by element only when the value is a .NET Array, the
            // target is an array type and the original type is a classic ArrayType. In every other
            // case the code falls through to DataServices.ConvertData at the end.
            if (originalArray != null && convertedType.IsArray() && arrayType != null)
            {
                int[] convertedDimensions;

                // With matching ranks the new array copies each dimension's length, so a 3x4
                // original yields a 3x4 result.
                if (originalArray.Rank == convertedType.GetRank())
                {
                    // An empty original skips the per-element copy entirely.
                    if (originalArray.Length == 0)
                    {
                        // convertedType is an array with empty dimensions.
                        return DataServices.ConvertData(elementType, originalArray, convertedType);
                    }

                    convertedDimensions = Enumerable.Range(0, originalArray.Rank).Select(x => originalArray.GetLength(x)).ToArray();
                }
                else
                {
                    // Original type is an array of strings, and new type is 2D array (should have the same number of dimensions)
                    convertedDimensions = new int[convertedType.GetRank()];

                    // We know this to be true:
                    // LabVIEWElementType == String && LabVIEWRank == 1 && NewArrayRank == LabVIEWRank+1
                    // 1 dimension of original array translates to another dimension of strings. In 2013,
                    // the size of this first dimension would always come out as 0. We now parse string arrays
                    // in a way that makes them look more like other arrays of fixed size element types, so these
                    // values come out correctly - however, this causes converting 2D strings from earlier versions
                    // to crash, as the first dimension is an a fixed size type - Array, and the
                    // second dimension is the new string dimension.
                    var originalArrayDimensions = Enumerable.Range(0, convertedType.GetRank() - 1).Select(x => originalArray.GetLength(x)).ToArray();
                    Array.Copy(originalArrayDimensions, convertedDimensions, originalArrayDimensions.Length);

                    // The maximum starts at 1, so the trailing dimension is at least 1 even when
                    // every element is empty or is neither a string nor an array.
                    int max = 1;

                    // For example, a 1D original holding "ab" and "hello" with a 2D target gives
                    // dimensions [2, 5].
                    foreach (var item in originalArray)
                    {
                        var itemString = item as String;
                        if (itemString?.Length > max)
                        {
                            max = itemString.Length;
                        }

                        var itemArray = item as Array;
                        if (itemArray?.Length > max)
                        {
                            max = itemArray.Length;
                        }
                    }

                    // The extra last dimension is sized to the widest element found in the loop
                    // above.
                    convertedDimensions[convertedType.GetRank() - 1] = max;
                }

                var convertedElementType = convertedType.GetElementType();
                // The new array is typed by the runtime type that PFTypes maps from the converted
                // element type.
                var newArray = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(convertedElementType),
                    convertedDimensions);

                await SanitizeArrayAsync(context, originalArray, newArray, convertedElementType);
                return newArray;
            }

            return DataServices.ConvertData(elementType, value, convertedType);
        }

        private async Task SanitizeArrayAsync(ValueConversionContext context,
            Array originalArray, Array newArray, ValriTor convertedElementType)
        {
            // There is one index slot per original dimension, and the recursion overwrites these
            // slots as it goes.
            int[] currentIndices = new int[originalArray.Rank];
            await SanitizeArrayHelperAsync(context, originalArray, newArray, convertedElementType, currentIndices, 0);
        }

        private async Task SanitizeArrayHelperAsync(ValueConversionContext context,
            Array originalArray, Array newArray, ValriTor convertedElementType, int[] currentIndices,
            int dimension)
        {
            // Each level loops its dimension from 0 to the upper bound and recurses for deeper
            // dimensions. The innermost level therefore visits every element in row-major order.
            for (int i = 0; i <= originalArray.GetUpperBound(dimension); i++)
            {
                currentIndices[dimension] = i;

                if (dimension < (originalArray.Rank - 1))
                {
                    await SanitizeArrayHelperAsync(context, originalArray, newArray, convertedElementType, currentIndices, dimension + 1);
                }
                else
                {
                    var originalElement = originalArray.GetValue(currentIndices);
                    // A scalar-to-array mapper expands one original element into a run of values
                    // along the extra trailing dimension.
                    if (_arrayElementTypeMapper is IScalarToArrayTypeMapper scalarToArrayMapper)
                    {
                        var newElement = scalarToArrayMapper.SanitizeDataAsArray(context, convertedElementType,
                            originalElement);
                        // The target index is the current indices plus one trailing index. For
                        // example, an element at [1] that expands to 3 values writes to [1,0],
                        // [1,1] and [1,2].
                        var newElementIndices = new int[currentIndices.Length + 1];
                        Array.Copy(currentIndices, newElementIndices, currentIndices.Length);

                        var newElementArray = newElement as Array;
                        for (int j = 0; j < ListHelper.GetLength(newElementArray); j++)
                        {
                            newElementIndices[newElementIndices.Length - 1] = j;
                            newArray.SetValue(newElementArray.GetValue(j), newElementIndices);
                        }
                    }
                    else
                    {
                        // Otherwise each element is wrapped in a ClassicValue, sanitized by the
                        // element mapper and stored at the same indices in the new array.
                        var newElement = await _arrayElementTypeMapper.SanitizeDataAsync(context, convertedElementType,
                                                                                         new ClassicValue(
                                                                                             originalElement));
                        newArray.SetValue(newElement, currentIndices);
                    }
                }
            }
        }
    }
}
