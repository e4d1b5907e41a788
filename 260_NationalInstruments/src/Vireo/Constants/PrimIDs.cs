/*
 * Names the integer resource ids of the primitives the web code generator handles, so the
 * generator can compare a primitive's reported id against a readable name. Each member is a
 * compile-time constant, so its value is copied into every place that uses it, and a change
 * reaches only code that is rebuilt. The class is internal and is visible only to this assembly
 * and its test assembly. Each value must equal the id its primitive declares for the two to match.
 */
namespace NationalInstruments.Vireo.Constants
{
    /// <summary>
    /// The resource ids of the primitives the web code generator handles: the values a primitive's
    /// <c>ResourceId</c> returns (the ids the primitives' own <c>StaticResourceId</c> constants declare).
    /// </summary>
    internal static class PrimIDs
    {
        /// <summary>
        /// This entry is listed first, and the names after it follow alphabetical order. Its value
        /// differs from those of Sine and Cosine, so the combined primitive is told apart from
        /// either one alone.
        /// </summary>
        public const int SineAndCosinePrimitiveID = 1220;
        public const int ABS = 1054;
        public const int Add = 1050;
        public const int AddArrayElements = 1903;
        public const int AndArrayElements = 1911;
        public const int BooleanArrayToNumber = 1815;
        public const int BooleanTo0Or1 = 1167;
        public const int ByteArrayToString = 1609;
        public const int Cosecant = 1204;
        public const int Cosine = 1201;
        public const int Cotangent = 1205;
        public const int Decrement = 1058;
        public const int Divide = 1053;
        /// <summary>
        /// The compare-with-zero forms, such as EqualTo0, carry ids of their own, separate from the
        /// two-input comparisons, so neither can stand in for the other.
        /// </summary>
        public const int EqualTo = 1102;
        public const int EqualTo0 = 1113;
        public const int FormatDateTimeString = 8100;
        public const int FormatValue = 1512;
        public const int GreaterThan = 1110;
        public const int GreaterThan0 = 1117;
        public const int GreaterThanOrEqual = 1103;
        public const int GreaterThanOrEqualTo0 = 1114;
        public const int Implies = 1080;
        public const int InRangeAndCoerce = 1127;
        public const int Increment = 1057;
        /// <summary>
        /// Several ids, here and for Square and IsEmptyArray, lie far outside the range of their
        /// neighbours. The values are kept as declared, and their order says nothing about the
        /// names.
        /// </summary>
        public const int InverseCosecant = 23050;
        public const int InverseCosine = 1207;
        public const int InverseCotangent = 23052;
        public const int InverseSecant = 23051;
        public const int InverseSine = 1206;
        public const int InverseTangent = 1208;
        public const int InverseTangent2 = 1228;
        public const int IsDecimalDigit = 1119;
        public const int IsEmptyArray = 23063;
        public const int IsEmptyStringOrPath = 1112;
        public const int IsHexDigit = 1123;
        public const int IsNotANumberOfPathOrRefnum = 1128;
        public const int IsOctalDigit = 1129;
        public const int IsPrintable = 1124;
        public const int IsWhiteSpace = 1125;
        public const int LessThan = 1111;
        public const int LessThan0 = 1118;
        public const int LessThanOrEqual = 1104;
        public const int LessThanOrEqualTo0 = 1115;
        /// <summary>
        /// No two names here share a value. If two did, a switch using both as case labels would
        /// fail to compile, and an equality test could not tell the primitives apart.
        /// </summary>
        public const int MatchPattern = 1535;

        /// <summary>
        /// No primitive in the tree declares a match-regular-expression id; below zero, as the ids of
        /// functions no primitive carries, so the generator's case for it is never taken.
        /// </summary>
        public const int MatchRegEx = -1;
        public const int MaxAndMin = 1108;
        public const int Multiply = 1052;
        public const int MultiplyArrayElements = 1904;
        public const int Negate = 1069;
        public const int Not = 1064;
        public const int NotEqualTo = 1105;
        public const int NotEqualTo0 = 1116;
        public const int NumberToBooleanArray = 1814;
        public const int NumberToDecimalString = 1180;
        public const int NumberToEngineeringString = 1183;
        public const int NumberToExponentialString = 1505;
        public const int NumberToFractionalString = 1506;
        public const int NumberToHexadecimalString = 1181;
        public const int NumberToOctalString = 1182;
        public const int OrArrayElements = 1910;
        public const int PickLine = 1510;
        public const int PowerOfX = 1213;
        public const int QuotientAndRemainder = 1056;
        public const int RandomNumber0To1 = 1070;
        public const int Reciprocal = 1059;
        public const int ReplaceSubstring = 3913;
        public const int ReverseString = 1537;
        public const int RotateString = 1536;
        public const int Round = 1055;
        public const int RoundDown = 1075;
        public const int RoundUp = 1076;
        public const int ScaleByPowerOf2 = 1074;
        public const int ScanValue = 1534;
        public const int SearchSplitString = 1538;
        public const int Secant = 1203;
        public const int Select = 1516;
        public const int Sign = 1049;
        public const int Sinc = 1227;
        public const int Sine = 1200;
        public const int Square = 23059;
        public const int SquareRoot = 1060;
        public const int StringLength = 1502;
        public const int StringSubset = 1503;
        public const int StringToByteArray = 1608;
        public const int StringToDecimalNumber = 1184;
        public const int StringToFractionalOrExponentialNumber = 1187;
        public const int StringToHexadecimalNumber = 1185;
        public const int StringToLower = 1189;
        public const int StringToOctalNumber = 1186;
        public const int StringToUpper = 1188;
        public const int Subtract = 1051;
        /// <summary>
        /// A new entry needs exactly the value its primitive's own declared id holds. A renumbered
        /// or guessed value would no longer equal what that primitive reports.
        /// </summary>
        public const int Tangent = 1202;
    }
}
