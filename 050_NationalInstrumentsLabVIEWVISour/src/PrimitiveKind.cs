using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// PrimitiveKind Enumerator
    /// </summary>
    public enum PrimitiveKind
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Array Max & Min
        /// </summary>
        ArrayMaxAndMin = 1907,
        /// <summary>
        /// Threshold 1D Array
        /// </summary>
        Threshold1DArray = 1909,
        /// <summary>
        /// Interpolate 1D array
        /// </summary>
        Interpolate1DArray = 1905,
        /// <summary>
        /// Sort 1D Array
        /// </summary>
        Sort1DArray = 1120,
        /// <summary>
        /// Reverse 1D Array
        /// </summary>
        Reverse1DArray = 1900,
        /// <summary>
        /// Search 1D Array
        /// </summary>
        Search1DArray = 1901,
        /// <summary>
        /// Transpose 2D Array
        /// </summary>
        Transpose2DArray = 1902,
        /// <summary>
        /// Add Array Elements
        /// </summary>
        AddArrayElements = 1903,
        /// <summary>
        /// Multiply Array Elements
        /// </summary>
        MultiplyArrayElements = 1904,
        /// <summary>
        /// Or Array Elements
        /// </summary>
        OrArrayElements = 1910,
        /// <summary>
        /// And Array Elements
        /// </summary>
        AndArrayElements = 1911,
        /// <summary>
        /// Rotate 1D Array
        /// </summary>
        Rotate1DArray = 1906,
        /// <summary>
        /// Split 1D Array
        /// </summary>
        Split1DArray = 1908,
        /// <summary>
        /// Swap Vector Element
        /// </summary>
        SwapVectorElement = 1912,
        /// <summary>
        /// Is Empty Array
        /// </summary>
        IsEmptyArray = 23063,
        /// <summary>
        /// Sort Array Of String
        /// </summary>
        SortArrayOfString = 23065,

        /// <summary>
        /// Power Of X
        /// </summary>
        PowerOfX = 1213,
        /// <summary>
        /// Logarithm Base X
        /// </summary>
        LogarithmBaseX = 1224,
        /// <summary>
        /// Polar To Complex
        /// </summary>
        PolarToComplex = 1047,
        /// <summary>
        /// Real And Imaginary To Complex
        /// </summary>
        RealAndImaginaryToComplex = 1046,
        /// <summary>
        /// Inverse Tangent 2
        /// </summary>
        InverseTangent2 = 1228,
        /// <summary>
        /// And
        /// </summary>
        And = 1061,
        /// <summary>
        /// Not And
        /// </summary>
        NotAnd = 1071,
        /// <summary>
        /// Or
        /// </summary>
        Or = 1062,
        /// <summary>
        /// Not Or
        /// </summary>
        NotOr = 1072,
        /// <summary>
        /// Exclusive Or
        /// </summary>
        ExclusiveOr = 1063,
        /// <summary>
        /// Not Exclusive Or
        /// </summary>
        NotExclusiveOr = 1073,
        /// <summary>
        /// Implies
        /// </summary>
        Implies = 1080,
        /// <summary>
        /// Logical Shift
        /// </summary>
        LogicalShift = 1081,
        /// <summary>
        /// Rotate
        /// </summary>
        Rotate = 1082,
        /// <summary>
        /// Add
        /// </summary>
        Add = 1050,
        /// <summary>
        /// Subtract
        /// </summary>
        Subtract = 1051,
        /// <summary>
        /// Multiply
        /// </summary>
        Multiply = 1052,
        /// <summary>
        /// Divide
        /// </summary>
        Divide = 1053,
        /// <summary>
        /// Scale By Power Of 2
        /// </summary>
        ScaleByPowerOf2 = 1074,
        /// <summary>
        /// Quotient And Remainder
        /// </summary>
        QuotientAndRemainder = 1056,
        /// <summary>
        /// Cast Unit Bases
        /// </summary>
        CastUnitBases = 1079,
        /// <summary>
        /// Real And Imaginary To Polar
        /// </summary>
        RealAndImaginaryToPolar = 23060,
        /// <summary>
        /// Polar To Real And Imaginary
        /// </summary>
        PolarToRealAndImaginary = 23061,
        /// <summary>
        /// Yth Root Of X
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Yth", Justification = "TODO")]
        YthRootOfX = 23062,
        /// <summary>
        /// Is Floating Point Equal
        /// </summary>
        IsFloatingPointEqual = 23064,

        /// <summary>
        /// String Subset
        /// </summary>
        StringSubset = 1503,
        /// <summary>
        /// Search Split String
        /// </summary>
        SearchSplitString = 1538,
        /// <summary>
        /// Index String Array
        /// </summary>
        IndexStringArray = 1531,
        /// <summary>
        /// Append Boolean String
        /// </summary>
        AppendBooleanString = 1511,
        /// <summary>
        /// Format Value
        /// </summary>
        FormatValue = 1512,
        /// <summary>
        /// Pick Line
        /// </summary>
        PickLine = 1510,
        /// <summary>
        /// Match First String
        /// </summary>
        MatchFirstString = 1532,
        /// <summary>
        /// Match Boolean String
        /// </summary>
        MatchBooleanString = 1533,
        /// <summary>
        /// Match Pattern
        /// </summary>
        MatchPattern = 1535,
        /// <summary>
        /// Spreadsheet String To Array
        /// </summary>
        SpreadsheetStringToArray = 1539,
        /// <summary>
        /// Array To Spreadsheet String
        /// </summary>
        ArrayToSpreadsheetString = 1540,

        /// <summary>
        /// Tick Count
        /// </summary>
        TickCount = 1300,
        /// <summary>
        /// Get Date Time In Seconds
        /// </summary>
        GetDateTimeInSeconds = 1303,
        /// <summary>
        /// Date Time To Seconds
        /// </summary>
        DateTimeToSeconds = 1308,
        /// <summary>
        /// Seconds To Date Time
        /// </summary>
        SecondsToDateTime = 1309,
        /// <summary>
        /// Random Number
        /// </summary>
        RandomNumber = 1070,
        /// <summary>
        /// Select
        /// </summary>
        Select = 1516,
        /// <summary>
        /// Array Size
        /// </summary>
        ArraySize = 1809,
        /// <summary>
        /// Get Date Time String
        /// </summary>
        GetDateTimeString = 1600,
        /// <summary>
        /// Rotate Left With Carry
        /// </summary>
        RotateLeftWithCarry = 1606,
        /// <summary>
        /// Rotate Right With Carry
        /// </summary>
        RotateRightWithCarry = 1607,
        /// <summary>
        /// Number To Boolean Array
        /// </summary>
        NumberToBooleanArray = 1814,
        /// <summary>
        /// Boolean Array To Number
        /// </summary>
        BooleanArrayToNumber = 1815,
        /// <summary>
        /// String To Byte Array
        /// </summary>
        StringToByteArray = 1608,
        /// <summary>
        /// Byte Array To String
        /// </summary>
        ByteArrayToString = 1609,
        /// <summary>
        /// Flatten
        /// </summary>
        Flatten = 1160,
        /// <summary>
        /// Unflatten
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unflatten", Justification = "TODO")]
        Unflatten = 1161,
        /// <summary>
        /// Flatten To XML
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        FlattenToXML = 8400,
        /// <summary>
        /// Unflatten From XML
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unflatten", Justification = "TODO")]
        UnflattenFromXML = 8401,
        /// <summary>
        /// Type Cast
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TypeCast", Justification = "TODO")]
        TypeCast = 1166,
        /// <summary>
        /// Array To Cluster
        /// </summary>
        ArrayToCluster = 1168,
        /// <summary>
        /// Cluster To Array
        /// </summary>
        ClusterToArray = 1169,
        /// <summary>
        /// Coerce To Type
        /// </summary>
        CoerceToType = 2402,
        /// <summary>
        /// Format Date Time String
        /// </summary>
        FormatDateTimeString = 8100,
        /// <summary>
        /// Scan String For Tokens
        /// </summary>
        ScanStringForTokens = 8101,
        /// <summary>
        /// Replace Substring
        /// </summary>
        ReplaceSubstring = 3913,
        /// <summary>
        /// Search And Replace String
        /// </summary>
        SearchAndReplaceString = 3914,
        /// <summary>
        /// Flatten To String
        /// </summary>
        FlattenToString = 1164,
        /// <summary>
        /// Unflatten From String
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unflatten", Justification = "TODO")]
        UnflattenFromString = 1165,
        /// <summary>
        /// Text To UTF8
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTF", Justification = "TODO")]
        TextToUTF8 = 23066,
        /// <summary>
        /// UTF8 To Text
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTF", Justification = "TODO")]
        UTF8ToText = 23067,

        /// <summary>
        /// Is Equal To 0
        /// </summary>
        IsEqualTo0 = 1113,
        /// <summary>
        /// Is Greater Or Equal To 0
        /// </summary>
        IsGreaterOrEqualTo0 = 1114,
        /// <summary>
        /// Is Less Or Equal To 0
        /// </summary>
        IsLessOrEqualTo0 = 1115,
        /// <summary>
        /// Is Not Equal To 0
        /// </summary>
        IsNotEqualTo0 = 1116,
        /// <summary>
        /// Is Greater Than 0
        /// </summary>
        IsGreaterThan0 = 1117,
        /// <summary>
        /// Is Less Than 0
        /// </summary>
        IsLessThan0 = 1118,
        /// <summary>
        /// Is Empty String Path
        /// </summary>
        IsEmptyStringPath = 1112,
        /// <summary>
        /// Is Decimal Digit
        /// </summary>
        IsDecimalDigit = 1119,
        /// <summary>
        /// Is Hex Digit
        /// </summary>
        IsHexDigit = 1123,
        /// <summary>
        /// Is Octal Digit
        /// </summary>
        IsOctalDigit = 1129,
        /// <summary>
        /// Is Printable
        /// </summary>
        IsPrintable = 1124,
        /// <summary>
        /// Is White Space
        /// </summary>
        IsWhiteSpace = 1125,
        /// <summary>
        /// Lexical Class
        /// </summary>
        LexicalClass = 1126,
        /// <summary>
        /// Is Not A Number/Path/Refnum?
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Refnum", Justification = "TODO")]
        IsNotANumberOrPathOrRefnum = 1128,

        /// <summary>
        /// Number To Decimal String
        /// </summary>
        NumberToDecimalString = 1180,
        /// <summary>
        /// Number To Hexadecimal String
        /// </summary>
        NumberToHexadecimalString = 1181,
        /// <summary>
        /// Number To Octal String
        /// </summary>
        NumberToOctalString = 1182,
        /// <summary>
        /// Number To Exponential String
        /// </summary>
        NumberToExponentialString = 1505,
        /// <summary>
        /// Number To Fractional String
        /// </summary>
        NumberToFractionalString = 1506,
        /// <summary>
        /// Number To Engineering String
        /// </summary>
        NumberToEngineeringString = 1183,
        /// <summary>
        /// Decimal String To Number
        /// </summary>
        DecimalStringToNumber = 1184,
        /// <summary>
        /// Hexadecimal String To Number
        /// </summary>
        HexadecimalStringToNumber = 1185,
        /// <summary>
        /// Octal String To Number
        /// </summary>
        OctalStringToNumber = 1186,
        /// <summary>
        /// Fractional/Exponent String To Number
        /// </summary>
        FractionalExponentStringToNumber = 1187,
        /// <summary>
        /// To Upper Case
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "UpperCase", Justification = "TODO")]
        ToUpperCase = 1188,
        /// <summary>
        /// To Lower Case
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "LowerCase", Justification = "TODO")]
        ToLowerCase = 1189,
        /// <summary>
        /// String Length
        /// </summary>
        StringLength = 1502,
        /// <summary>
        /// Reverse String
        /// </summary>
        ReverseString = 1537,
        /// <summary>
        /// Rotate String
        /// </summary>
        RotateString = 1536,

        /// <summary>
        /// Not
        /// </summary>
        Not = 1064,
        /// <summary>
        /// Round To Nearest
        /// </summary>
        RoundToNearest = 1055,
        /// <summary>
        /// Increment
        /// </summary>
        Increment = 1057,
        /// <summary>
        /// Decrement
        /// </summary>
        Decrement = 1058,
        /// <summary>
        /// Round Toward Negative Infinity
        /// </summary>
        RoundTowardNegativeInfinity = 1075,
        /// <summary>
        /// Absolute Value
        /// </summary>
        AbsoluteValue = 1054,
        /// <summary>
        /// Reciprocal
        /// </summary>
        Reciprocal = 1059,
        /// <summary>
        /// Negate
        /// </summary>
        Negate = 1069,
        /// <summary>
        /// Square Root
        /// </summary>
        SquareRoot = 1060,
        /// <summary>
        /// Round Toward Positive Infinity
        /// </summary>
        RoundTowardPositiveInfinity = 1076,
        /// <summary>
        /// Sign
        /// </summary>
        Sign = 1049,
        /// <summary>
        /// Complex Conjugate
        /// </summary>
        ComplexConjugate = 1048,
        /// <summary>
        /// Complex To Polar
        /// </summary>
        ComplexToPolar = 1045,
        /// <summary>
        /// Complex To Real Imaginary
        /// </summary>
        ComplexToRealImaginary = 1044,
        /// <summary>
        /// Exponential
        /// </summary>
        Exponential = 1211,
        /// <summary>
        /// Natural Logarithm
        /// </summary>
        NaturalLogarithm = 1209,
        /// <summary>
        /// Exponential 2
        /// </summary>
        Exponential2 = 1222,
        /// <summary>
        /// Natural Logarithm 2
        /// </summary>
        NaturalLogarithm2 = 1221,
        /// <summary>
        /// Power Of 10
        /// </summary>
        PowerOf10 = 1212,
        /// <summary>
        /// Logarithm Base 10
        /// </summary>
        LogarithmBase10 = 1210,
        /// <summary>
        /// Power Of 2
        /// </summary>
        PowerOf2 = 1223,
        /// <summary>
        /// Logarithm Base 2
        /// </summary>
        LogarithmBase2 = 1225,
        /// <summary>
        /// To Byte Integer
        /// </summary>
        ToByteInteger = 1140,
        /// <summary>
        /// To Word Integer
        /// </summary>
        ToWordInteger = 1141,
        /// <summary>
        /// To Long Integer
        /// </summary>
        ToLongInteger = 1142,
        /// <summary>
        /// To Quad Integer
        /// </summary>
        ToQuadInteger = 1155,
        /// <summary>
        /// To Unsigned Byte Integer
        /// </summary>
        ToUnsignedByteInteger = 1143,
        /// <summary>
        /// To Unsigned Word Integer
        /// </summary>
        ToUnsignedWordInteger = 1144,
        /// <summary>
        /// To Unsigned Long Integer
        /// </summary>
        ToUnsignedLongInteger = 1145,
        /// <summary>
        /// To Unsigned Quad Integer
        /// </summary>
        ToUnsignedQuadInteger = 1156,
        /// <summary>
        /// To Single Precision Float
        /// </summary>
        ToSinglePrecisionFloat = 1146,
        /// <summary>
        /// To Double Precision Float
        /// </summary>
        ToDoublePrecisionFloat = 1147,
        /// <summary>
        /// To Extended Precision Float
        /// </summary>
        ToExtendedPrecisionFloat = 1149,
        /// <summary>
        /// To Single Precision Complex
        /// </summary>
        ToSinglePrecisionComplex = 1151,
        /// <summary>
        /// To Double Precision Complex
        /// </summary>
        ToDoublePrecisionComplex = 1152,
        /// <summary>
        /// To Extended Precision Complex
        /// </summary>
        ToExtendedPrecisionComplex = 1154,
        /// <summary>
        /// Mantissa And Exponent
        /// </summary>
        MantissaAndExponent = 1150,
        /// <summary>
        /// Boolean To Integer
        /// </summary>
        BooleanToInteger = 1167,
        /// <summary>
        /// Swap Bytes
        /// </summary>
        SwapBytes = 1162,
        /// <summary>
        /// Swap Words
        /// </summary>
        SwapWords = 1163,
        /// <summary>
        /// Sine
        /// </summary>
        Sine = 1200,
        /// <summary>
        /// Cosine
        /// </summary>
        Cosine = 1201,
        /// <summary>
        /// Tangent
        /// </summary>
        Tangent = 1202,
        /// <summary>
        /// Cosecant
        /// </summary>
        Cosecant = 1204,
        /// <summary>
        /// Secant
        /// </summary>
        Secant = 1203,
        /// <summary>
        /// Cotangent
        /// </summary>
        Cotangent = 1205,
        /// <summary>
        /// Inverse Sine
        /// </summary>
        InverseSine = 1206,
        /// <summary>
        /// Inverse Cosine
        /// </summary>
        InverseCosine = 1207,
        /// <summary>
        /// Inverse Tangent
        /// </summary>
        InverseTangent = 1208,
        /// <summary>
        /// Hyperbolic Sine
        /// </summary>
        HyperbolicSine = 1214,
        /// <summary>
        /// Hyperbolic Cosine
        /// </summary>
        HyperbolicCosine = 1215,
        /// <summary>
        /// Hyperbolic Tangent
        /// </summary>
        HyperbolicTangent = 1216,
        /// <summary>
        /// Inverse Hyperbolic Sine
        /// </summary>
        InverseHyperbolicSine = 1217,
        /// <summary>
        /// Inverse Hyperbolic Cosine
        /// </summary>
        InverseHyperbolicCosine = 1218,
        /// <summary>
        /// Inverse Hyperbolic Tangent
        /// </summary>
        InverseHyperbolicTangent = 1219,
        /// <summary>
        /// Sinc
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sinc", Justification = "TODO")]
        Sinc = 1227,
        /// <summary>
        /// Sine And Cosine
        /// </summary>
        SineAndCosine = 1220,
        /// <summary>
        /// To Time Stamp
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp", Justification = "TODO")]
        ToTimeStamp = 5560,

        /// <summary>
        /// Inverse Cosecant
        /// </summary>
        InverseCosecant = 23050,
        /// <summary>
        /// Inverse Secant
        /// </summary>
        InverseSecant = 23051,
        /// <summary>
        /// Inverse Cotangent
        /// </summary>
        InverseCotangent = 23052,
        /// <summary>
        /// Hyperbolic Cosecant
        /// </summary>
        HyperbolicCosecant = 23053,
        /// <summary>
        /// Hyperbolic Secant
        /// </summary>
        HyperbolicSecant = 23054,
        /// <summary>
        /// Hyperbolic Cotangent
        /// </summary>
        HyperbolicCotangent = 23055,
        /// <summary>
        /// Inverse Hyperbolic Cosecant
        /// </summary>
        InverseHyperbolicCosecant = 23056,
        /// <summary>
        /// Inverse Hyperbolic Secant
        /// </summary>
        InverseHyperbolicSecant = 23057,
        /// <summary>
        /// Inverse Hyperbolic Cotangent
        /// </summary>
        InverseHyperbolicCotangent = 23058,
        /// <summary>
        /// Square
        /// </summary>
        Square = 23059,
		
    }
}
