using System;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// Written new (no file in the tree holds it; its format is given by no file): recognizes the escaped COM data that
    /// the MATLAB node's helper functions exchange. An escaped value is a 1x3 cell (object[1,3]) holding two parts and a
    /// tag: an n-D array as its MATLAB size row (double[1,n]) and its column-major data; a struct as its field-name column
    /// and its value column; a struct array as its field-name column and an array of value columns; a complex scalar or
    /// array as its real and imaginary parts; an empty array and a NaN scalar as the tag alone.
    /// </summary>
    public static class ComUtility
    {
        internal const string EscapePrefix = "NI:Escaped:";
        internal const string NDArrayTag = EscapePrefix + "NDArray";
        internal const string StructArrayTag = EscapePrefix + "StructArray";
        internal const string StructTag = EscapePrefix + "Struct";
        internal const string ComplexScalarTag = EscapePrefix + "ComplexScalar";
        internal const string ComplexArrayTag = EscapePrefix + "ComplexArray";
        internal const string EmptyArrayTag = EscapePrefix + "EmptyArray";
        internal const string SingleNaNTag = EscapePrefix + "SingleNaN";
        internal const string DoubleNaNTag = EscapePrefix + "DoubleNaN";

        /// <summary>
        /// Makes the escaped form of a value from its two parts and its tag.
        /// </summary>
        internal static object[,] Escape(object first, object second, string tag)
        {
            return new object[,] { { first, second, tag } };
        }

        /// <summary>
        /// True when the data is an escaped value, whatever its tag.
        /// </summary>
        public static bool IsEscaped(object comData)
        {
            return GetTag(comData)?.StartsWith(EscapePrefix, StringComparison.Ordinal) == true;
        }

        public static bool IsEscapedNDArray(object comData) => GetTag(comData) == NDArrayTag;

        public static bool IsEscapedStructArray(object comData) => GetTag(comData) == StructArrayTag;

        public static bool IsEscapedStruct(object comData) => GetTag(comData) == StructTag;

        public static bool IsEscapedComplexScalar(object comData) => GetTag(comData) == ComplexScalarTag;

        public static bool IsEscapedComplexArray(object comData) => GetTag(comData) == ComplexArrayTag;

        public static bool IsEscapedEmptyArray(object comData) => GetTag(comData) == EmptyArrayTag;

        public static bool IsEscapedSingleNaN(object comData) => GetTag(comData) == SingleNaNTag;

        public static bool IsEscapedDoubleNaN(object comData) => GetTag(comData) == DoubleNaNTag;

        public static bool IsScalarSingle(object comData) => comData is float;

        public static bool IsScalarDouble(object comData) => comData is double;

        private static string GetTag(object comData)
        {
            var x = comData as object[,];
            return x != null && x.GetLength(0) == 1 && x.GetLength(1) == 3 ? x[0, 2] as string : null;
        }
    }
}
