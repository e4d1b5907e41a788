/*
 * Gives each primitive kind a fixed numeric identifier. Values are set explicitly, are not
 * contiguous, and do not rise with declaration order or across regions, so the number identifies a
 * primitive, not the position. Every value in the enum is distinct, so each number maps back to
 * exactly one name. The enum has no Flags attribute, and combining members with bitwise OR yields
 * numbers that are not members.
 */
using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Used to specify the primitve contained in a ModelElement.
    /// </summary>
    public enum PrimitiveKind
    {
        #region None
        /// <summary>
        /// An uninitialized PrimitiveKind field, or default(PrimitiveKind), holds 0. Comparing
        /// against None therefore tells whether a primitive was set.
        /// </summary>
        None = 0,
        #endregion

        #region Array Primitives
        /// <summary>
        /// Array values mostly fall in 1900–1912 but are declared out of numeric order, for example
        /// ArrayMaxAndMin 1907 before Interpolate1DArray 1905. Sort1DArray at 1120 and the 2306x
        /// entries lie outside that block.
        /// </summary>
        ArrayMaxAndMin = 1907,
        Threshold1DArray = 1909,
        Interpolate1DArray = 1905,
        Sort1DArray = 1120,
        Reverse1DArray = 1900,
        Search1DArray = 1901,
        Transpose2DArray = 1902,
        AddArrayElements = 1903,
        MultiplyArrayElements = 1904,
        OrArrayElements = 1910,
        AndArrayElements = 1911,
        Rotate1DArray = 1906,
        Split1DArray = 1908,
        SwapVectorElement = 1912,
        IsEmptyArray = 23063,
        SortArrayOfString = 23065,
        #endregion
        #region Boolean Primitives
        Implies = 1080,
        #endregion
        #region Complex Primitives
        PolarToComplex = 1047,
        RealAndImaginaryToComplex = 1046,
        #endregion
        #region Numeric Primitives
        #region Semantically equivalent primitives, not creatable through palette
        PowerOfX = 1213,
        IsFirstCall = 1083,
        Subtract = 1051, // X- Y
        Divide = 1053, // X / Y
        #endregion
        #region Semantically unique primitives, creatable through palette
        LogarithmBaseX = 1224,
        InverseTangent2 = 1228,
        LogicalShift = 1081,
        Rotate = 1082,
        #endregion
        #region Numeric Primitives of Two Numeric Arguments
        /// <summary>
        /// Values from 23060 through 23067 are spread across regions. In this block 23060–23062 and
        /// 23064 are numeric, while 23063 and 23065 are array entries and 23066 and 23067 are text
        /// conversions.
        /// </summary>
        ScaleByPowerOf2 = 1074,
        QuotientAndRemainder = 1056,
        CastUnitBases = 1079,
        RealAndImaginaryToPolar = 23060,
        PolarToRealAndImaginary = 23061,
        YthRootOfX = 23062,
        IsFloatingPointEqual = 23064,
        #endregion
        #endregion
        #region String Primitives
        /// <summary>
        /// String values are not sorted: StringSubset is 1503, then 1538, then 1531. Look these up
        /// by value, never by position.
        /// </summary>
        StringSubset = 1503,
        SearchOrSplitString = 1538,
        IndexStringArray = 1531,
        AppendBooleanString = 1511,
        FormatValue = 1512,
        PickLine = 1510,
        MatchFirstString = 1532,
        MatchBooleanString = 1533,
        MatchPattern = 1535,
        SpreadsheetStringToArray = 1539,
        ArrayToSpreadsheetString = 1540,
        #endregion
        #region Time/Date Primitives
        GetCurrentTime = 1303,
        DateTimeToTimestamp = 1308,
        TimestampToDateTime = 1309,
        #endregion
        #region Miscellaneous Primitives
        RandomNumber = 1070,
        Select = 1516,
        #endregion
        #region Data Manipulation Primitives
        /// <summary>
        /// This region spans values from 1160 to 8401, so its grouping is by purpose rather than by
        /// number range.
        /// </summary>
        ArraySize = 1809,
        RotateLeftWithCarry = 1606,
        RotateRightWithCarry = 1607,
        NumberToBooleanArray = 1814,
        BooleanArrayToNumber = 1815,
        StringToByteArray = 1608,
        ByteArrayToString = 1609,
        Flatten = 1160,
        Unflatten = 1161,
        FlattenToXML = 8400,
        UnflattenFromXML = 8401,
        TypeCast = 1166,
        ArrayToCluster = 1168,
        ClusterToArray = 1169,
        CoerceToType = 2402,
        FormatDateTimeString = 8100,
        #endregion
        #region File I/O Primitives
        #region Miscellaneous File I/O Primitives
        ReplaceSubstring = 3913,
        /// <summary>
        /// SearchAndReplaceString shares its name with the VisitSearchAndReplaceString method of
        /// IVirtualInstrumentVisitor, though this member is a numeric kind, not a node type.
        /// </summary>
        SearchAndReplaceString = 3914,
        FlattenToByteArray = 1164,
        UnflattenFromByteArray = 1165,
        TextToUTF8 = 23066,
        UTF8ToText = 23067,
        #endregion
        #endregion
        #region Comparison Primitives
        #region Numeric Comparison Primitives
        /// <summary>
        /// The compare-to-zero values run 1113–1118 consecutively. The string checks below take
        /// 1112, 1119 and most of 1123–1129 around them.
        /// </summary>
        IsEqualTo0 = 1113,
        IsGreaterOrEqualTo0 = 1114,
        IsLessOrEqualTo0 = 1115,
        IsNotEqualTo0 = 1116,
        IsGreaterThan0 = 1117,
        IsLessThan0 = 1118,
        #endregion Numeric Comparison Primitives
        #region String Comparison Primitives
        IsEmptyStringOrPath = 1112,
        IsDecimalDigit = 1119,
        IsHexadecimalDigit = 1123,
        IsOctalDigit = 1129,
        IsPrintable = 1124,
        IsWhiteSpace = 1125,
        LexicalClass = 1126,
        IsNotANumberOrPathOrRefnum = 1128,
        #endregion String Comparison Primitives
        #endregion Comparison Primitives
        #region Numeric Conversion Primitives
        NumberToDecimalString = 1180,
        NumberToHexadecimalString = 1181,
        NumberToOctalString = 1182,
        NumberToExponentialString = 1505,
        NumberToFractionalString = 1506,
        NumberToEngineeringString = 1183,
        DecimalStringToNumber = 1184,
        HexadecimalStringToNumber = 1185,
        OctalStringToNumber = 1186,
        FloatingPointStringToNumber = 1187,
        ToUpperCase = 1188,
        ToLowerCase = 1189,
        StringLength = 1502,
        ReverseString = 1537,
        RotateString = 1536,
        #endregion Numeric Conversion Primitives
        #region Numeric Primitives of One Numeric Argument
        #region Boolean Bitwise Operations
        Not = 1064,
        #endregion Boolean Bitwise Operations

        #region Floating Point Power Rounding Operations
        /// <summary>
        /// Rounding values here are 1055, 1057, 1058 and 1075. RoundTowardPositiveInfinity (1076)
        /// sits in the next region, so region boundaries do not follow numeric adjacency.
        /// </summary>
        RoundToNearest = 1055,
        Increment = 1057,
        Decrement = 1058,
        RoundTowardNegativeInfinity = 1075,
        #endregion Floating Point Power Rounding Operations

        #region Fundamental Floating Point Operations
        AbsoluteValue = 1054,
        Reciprocal = 1059,
        Negate = 1069,
        SquareRoot = 1060,
        RoundTowardPositiveInfinity = 1076,
        Sign = 1049,
        ComplexConjugate = 1048,
        #endregion Fundamental Floating Point Operations

        #region Conversion Primitives
        ComplexToPolar = 1045,
        ComplexToRealImaginary = 1044,
        #endregion Conversion Primitives

        #region Exponential Floating Point Operations
        Exponential = 1211,
        NaturalLogarithm = 1209,
        Exponential2 = 1222,
        NaturalLogarithm2 = 1221,
        PowerOf10 = 1212,
        LogarithmBase10 = 1210,
        PowerOf2 = 1223,
        LogarithmBase2 = 1225,
        #endregion Exponential Floating Point Operations

        #region Numeric Representation Conversion Primitives
        /// <summary>
        /// ToQuadInteger (1155) and ToUnsignedQuadInteger (1156) are declared among the 1140s, so
        /// this block is grouped by meaning, not by number. The values 1148 and 1153 are not
        /// assigned in this enum.
        /// </summary>
        ToByteInteger = 1140,
        ToWordInteger = 1141,
        ToLongInteger = 1142,
        ToQuadInteger = 1155,
        ToUnsignedByteInteger = 1143,
        ToUnsignedWordInteger = 1144,
        ToUnsignedLongInteger = 1145,
        ToUnsignedQuadInteger = 1156,
        ToSinglePrecisionFloat = 1146,
        ToDoublePrecisionFloat = 1147,
        ToExtendedPrecisionFloat = 1149,
        ToSinglePrecisionComplex = 1151,
        ToDoublePrecisionComplex = 1152,
        ToExtendedPrecisionComplex = 1154,
        MantissaAndExponent = 1150,
        #endregion Numeric Representation Conversion Primitives

        #region Miscellaneous Numeric Conversion Primitives
        BooleanToInteger = 1167,
        #endregion Miscellaneous Numeric Conversion Primitives

        #region Binary Conversion Primitives
        SwapBytes = 1162,
        SwapWords = 1163,
        #endregion Binary Conversion Primitives

        #region Trigonometric Floating Point Operations
        /// <summary>
        /// Secant (1203) is declared after Cosecant (1204), another place where source order
        /// differs from numeric order.
        /// </summary>
        Sine = 1200,
        Cosine = 1201,
        Tangent = 1202,
        Cosecant = 1204,
        Secant = 1203,
        Cotangent = 1205,
        InverseSine = 1206,
        InverseCosine = 1207,
        InverseTangent = 1208,
        #endregion Trigonometric Floating Point Operations

        #region Hyperbolic Floating Point Operations
        HyperbolicSine = 1214,
        HyperbolicCosine = 1215,
        HyperbolicTangent = 1216,
        InverseHyperbolicSine = 1217,
        InverseHyperbolicCosine = 1218,
        InverseHyperbolicTangent = 1219,
        #endregion Hyperbolic Floating Point Operations

        #region Miscellaneous Floating Point Operations
        Sinc = 1227,
        SineAndCosine = 1220,
        #endregion Miscellaneous Floating Point Operations

        #region Time/Date Primitives
        /// <summary>
        /// ToTimeStamp (5560) is the only value in the 5000s. It sits in a Time/Date region nested
        /// inside the one-argument region, apart from the earlier Time/Date region.
        /// </summary>
        ToTimeStamp = 5560,
        #endregion
        #endregion
        /// <summary>
        /// These ten consecutive values, 23050–23059, come after the one-argument region closes and
        /// lie outside any region.
        /// </summary>
        InverseCosecant = 23050,
        InverseSecant = 23051,
        InverseCotangent = 23052,
        HyperbolicCosecant = 23053,
        HyperbolicSecant = 23054,
        HyperbolicCotangent = 23055,
        InverseHyperbolicCosecant = 23056,
        InverseHyperbolicSecant = 23057,
        InverseHyperbolicCotangent = 23058,
        Square = 23059,

        #region Stop Primitives
        Stop = 1350,
        #endregion

        #region JSON Operations
        /// <summary>
        /// 24201 and 24202 are the largest values in the enum.
        /// </summary>
        FlattenToJSON = 24201,
        UnflattenFromJSON = 24202,
        #endregion


        #region File Information
        /// <summary>
        /// File operations use values from 8053 to 8083 and are declared in no numeric order.
        /// </summary>
        DeleteFileOrFolder = 8056,
        ListFolder = 8083,
        CreateFolder = 8055,
        MoveFileOrFolder = 8068,
        SetPermissions = 8076,
        GetPermissions = 8065,
        CopyFileOrFolder = 8053,
        GetVolumeInfo = 8067,
        #endregion

        #region Variant
        /// <summary>
        /// These three are consecutive. Casting an arbitrary int to PrimitiveKind does not throw,
        /// so Enum.IsDefined is needed to tell a member from an unlisted number. Enum.GetValues
        /// returns members in numeric order, not in the region order shown here.
        /// </summary>
        ToMoreSpecificClass = 8016,
        ToMoreGenericClass = 8017,
        PreserveRunTimeClass = 8018,
        #endregion
    }
}
