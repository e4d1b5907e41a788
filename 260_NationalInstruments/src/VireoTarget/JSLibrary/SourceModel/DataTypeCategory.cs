/*
 * Groups the type choices for JavaScript library parameters into categories and maps between
 * categories, command choices and new parameter data types. Each category maps its allowed
 * ValriTor types to the JavaScript native types they pass as, and names a default ValriTor.
 * Categories compare equal by their default type alone. CreateDataTypeCategory picks a category
 * from a type, GetCommandChoice and GetDataTypeCategory convert between categories and drop down
 * choices, and the Create methods produce data types for a chosen representation or a category's
 * default.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    internal enum JSNativeType
    {
        JSNumber,
        JSBoolean,
        JSString,
        JSUndefined,
        TypedArray,
    }

    internal static class JSNativeTypeExtensions
    {
        /// <summary>
        /// Gives the localized display text for a native type; a value outside the five listed
        /// members throws NotImplementedException.
        /// </summary>
        public static string ToUserString(this JSNativeType type)
        {
            switch (type)
            {
                case JSNativeType.JSNumber:
                    return LocalizedStrings.JSDataType_Number;
                case JSNativeType.JSBoolean:
                    return LocalizedStrings.JSDataType_Boolean;
                case JSNativeType.JSString:
                    return LocalizedStrings.JSDataType_String;
                case JSNativeType.JSUndefined:
                    return LocalizedStrings.JSDataType_Undefined;
                case JSNativeType.TypedArray:
                    return LocalizedStrings.JSDataType_TypedArray;
                default:
                    throw new NotImplementedException();
            }
        }
    }

    internal struct DataTypeCategory : IEquatable<DataTypeCategory>
    {
        /// <summary>
        /// The category's allowed types are the dictionary keys; on a default-initialized struct
        /// the dictionary is null and reading this throws.
        /// </summary>
        public IEnumerable<ValriTor> LVTypes => JSTypesForLVType.Keys;

        public ValriTor DefaultLVType { get; }
        public IDictionary<ValriTor, IEnumerable<JSNativeType>> JSTypesForLVType { get; }

        public DataTypeCategory(IDictionary<ValriTor, IEnumerable<JSNativeType>> jsTypesForLVType, ValriTor defaultLVType)
        {
            JSTypesForLVType = jsTypesForLVType;
            DefaultLVType = defaultLVType;
        }

        public bool Equals(DataTypeCategory other)
        {
            // Only the default type is compared, so the dictionaries are ignored; the five
            // built-in categories all have different defaults, so they stay distinct.
            return DefaultLVType == other.DefaultLVType;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DataTypeCategory))
            {
                return false;
            }
            // Any boxed non-DataTypeCategory, including null, compares unequal before the cast.
            return ((DataTypeCategory)obj).Equals(this);
        }

        public static bool operator ==(DataTypeCategory left, DataTypeCategory right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DataTypeCategory left, DataTypeCategory right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing the same single field, so equal categories give equal
            // hashes.
            return DefaultLVType.GetHashCode();
        }
    }

    internal static class DataTypeCategories
    {
        /// <summary>
        /// Declared above the numeric category because static initializers run in textual order;
        /// placed below it, this would still be null when the numeric dictionary is built.
        /// </summary>
        private static readonly IEnumerable<JSNativeType> NumericJSRepresentations = new List<JSNativeType>()
        { JSNativeType.JSNumber };
        /// <summary>
        /// Eight scalar numeric types all pass as a JavaScript number; Int32 is the default, the
        /// same type AddParameter gives new parameters.
        /// </summary>
        public static readonly DataTypeCategory NumericParameterDataTypeCategory = new DataTypeCategory(
            new Dictionary<ValriTor, IEnumerable<JSNativeType>>()
            {
                { JSTypes.Int8, NumericJSRepresentations },
                { JSTypes.Int16, NumericJSRepresentations },
                { JSTypes.Int32, NumericJSRepresentations },
                { JSTypes.UInt8, NumericJSRepresentations },
                { JSTypes.UInt16, NumericJSRepresentations },
                { JSTypes.UInt32, NumericJSRepresentations },
                { JSTypes.Single, NumericJSRepresentations },
                { JSTypes.Double, NumericJSRepresentations }
            }, JSTypes.Int32);

        public static readonly DataTypeCategory BooleanParameterDataTypeCategory = new DataTypeCategory(
            new Dictionary<ValriTor, IEnumerable<JSNativeType>>()
            {
                { JSTypes.Boolean, new List<JSNativeType>() { JSNativeType.JSBoolean } }
            }, JSTypes.Boolean);

        public static readonly DataTypeCategory StringParameterDataTypeCategory = new DataTypeCategory(
            new Dictionary<ValriTor, IEnumerable<JSNativeType>>()
            {
                { JSTypes.String, new List<JSNativeType>() { JSNativeType.JSString} }
            }, JSTypes.String);

        public static readonly DataTypeCategory VoidParameterDataTypeCategory = new DataTypeCategory(
            new Dictionary<ValriTor, IEnumerable<JSNativeType>>()
            {
                { JSTypes.Undefined,  new List<JSNativeType>() { JSNativeType.JSUndefined } }
            }, JSTypes.Undefined);

        /// <summary>
        /// Must stay above ArrayParameterDataTypeCategory for the same initialization order reason
        /// as NumericJSRepresentations.
        /// </summary>
        private static readonly IEnumerable<JSNativeType> ArrayJSRepresentations = new List<JSNativeType>()
        { JSNativeType.TypedArray };
        /// <summary>
        /// Each one-dimensional numeric array type passes as a typed array; unlike the numeric
        /// category, the default here is the Int8 array.
        /// </summary>
        public static readonly DataTypeCategory ArrayParameterDataTypeCategory = new DataTypeCategory(
            new Dictionary<ValriTor, IEnumerable<JSNativeType>>()
            {
                { JSTypes.Int8Array1D, ArrayJSRepresentations },
                { JSTypes.UInt8Array1D, ArrayJSRepresentations },
                { JSTypes.Int16Array1D, ArrayJSRepresentations },
                { JSTypes.UInt16Array1D, ArrayJSRepresentations },
                { JSTypes.Int32Array1D, ArrayJSRepresentations },
                { JSTypes.UInt32Array1D, ArrayJSRepresentations },
                { JSTypes.SingleArray1D, ArrayJSRepresentations },
                { JSTypes.DoubleArray1D, ArrayJSRepresentations }
            }, JSTypes.Int8Array1D);

        public static DataTypeCategory CreateDataTypeCategory(ValriTor type)
        {
            // Tests run in this order and the first match wins, so a type meeting more than one
            // test gets the earliest category; a type matching none throws
            // NotImplementedException.
            if (type.IsNumeric())
            {
                return NumericParameterDataTypeCategory;
            }
            else if (type.IsArray())
            {
                return ArrayParameterDataTypeCategory;
            }
            else if (type.IsBoolean())
            {
                return BooleanParameterDataTypeCategory;
            }
            else if (type.IsString())
            {
                return StringParameterDataTypeCategory;
            }
            else if (type.IsVoid())
            {
                return VoidParameterDataTypeCategory;
            }
            throw new NotImplementedException();
        }

        internal static DataTypeCategoryCommandChoice GetCommandChoice(DataTypeCategory typeCategory)
        {
            // Uses the == operator, so a category matches here whenever its default type equals
            // one of the built-in defaults.
            if (typeCategory == NumericParameterDataTypeCategory)
            {
                return DataTypeCategoryCommandChoice.Numeric;
            }
            else if (typeCategory == ArrayParameterDataTypeCategory)
            {
                return DataTypeCategoryCommandChoice.Array;
            }
            else if (typeCategory == BooleanParameterDataTypeCategory)
            {
                return DataTypeCategoryCommandChoice.Boolean;
            }
            else if (typeCategory == StringParameterDataTypeCategory)
            {
                return DataTypeCategoryCommandChoice.String;
            }
            else if (typeCategory == VoidParameterDataTypeCategory)
            {
                return DataTypeCategoryCommandChoice.Void;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// The inverse of GetCommandChoice for the five built-in categories; a choice outside those
        /// throws.
        /// </summary>
        public static DataTypeCategory GetDataTypeCategory(DataTypeCategoryCommandChoice commandChoice)
        {
            switch (commandChoice)
            {
                case DataTypeCategoryCommandChoice.Numeric:
                    return NumericParameterDataTypeCategory;
                case DataTypeCategoryCommandChoice.Boolean:
                    return BooleanParameterDataTypeCategory;
                case DataTypeCategoryCommandChoice.String:
                    return StringParameterDataTypeCategory;
                case DataTypeCategoryCommandChoice.Void:
                    return VoidParameterDataTypeCategory;
                case DataTypeCategoryCommandChoice.Array:
                    return ArrayParameterDataTypeCategory;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The representation is not checked against any category. Any ValriTor becomes the actual
        /// type.
        /// </summary>
        public static NationalInstruments.ExternalCode.SourceModel.ParameterDataType CreateParameterDataType(ValriTor representation)
        {
            // Creates a default JSLibraryParameterDataType and then overwrites its actual type.
            var newParameterDataType = JSLibraryParameterDataType.CreateDefault(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
            newParameterDataType.ActualDataType = representation;
            return newParameterDataType;
        }

        /// <summary>
        /// Extension method; for example NumericParameterDataTypeCategory yields a data type whose
        /// actual type is Int32.
        /// </summary>
        public static NationalInstruments.ExternalCode.SourceModel.ParameterDataType CreateDefaultParameterDataType(this DataTypeCategory dataTypeCategory)
        {
            var newParameterDataType = JSLibraryParameterDataType.CreateDefault(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
            newParameterDataType.ActualDataType = dataTypeCategory.DefaultLVType;
            return newParameterDataType;
        }
    }
}
