using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.Internal;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    #region FIXED DATA TYPE
    /// <summary>
    /// <para>Enum of the Various FlexData type enums.</para>
    /// <para>Types from the LabVIEW Flex Data Serialization specification.</para>
    /// </summary>
    [SuppressMessage(@"Microsoft.Design", @"CA1028:EnumStorageShouldBeInt32", Justification=@"Used for serialization")]
    public enum FlexDataType : ushort
    {
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Illegal = 0,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Void = 1,

        #region SCALARS
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        OneByteSignedInteger = 0x0100,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        OneByteUnsignedInteger = 0x0101,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        OneByteBoolean = 0x0102,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        TwoByteSignedInteger = 0x0200,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        TwoByteUnsignedInteger = 0x0201,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        TwoByteBoolean = 0x0202,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FourByteSignedInteger = 0x0300,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FourByteUnsignedInteger = 0x0301,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FourByteFloatingPoint = 0x0302,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Color = 0x0303,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        ErrorCode = 0x0304,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Empty = 0x0305,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        NullValue = 0x0306,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        HResult = 0x0307,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        EightByteSignedInteger = 0x0400,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        EightByteUnsignedInteger = 0x0401,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        EightByteFloatingPoint = 0x0402,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FourByteComplexNumber = 0x0403,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Currency = 0x0404,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FileTime = 0x0405,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        OleDate = 0x0406,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        SixteenByteFloatingPoint = 0x0500,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        EightByteComplexNumber = 0x0501,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Guid = 0x0502,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Decimal = 0x0503,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Timestamp = 0x0504,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        SixteenByteComplexNumber = 0x0600,

        #endregion

        #region AGGREGATE TYPES
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Array = 0x0800,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Cluster = 0x0801,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FixedPoint = 0x0802,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        [SuppressMessage(@"Microsoft.Naming", @"CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification="I was asked to make this name consistent with C++ implementations")]
        FixedPointEx = 0x0803,

        #endregion

        #region VECTOR TYPES
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        AnsiString = 0x0900,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Binary = 0x0901,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FlexData = 0x0902,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FlexType = 0x0903,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRF001:ConstFieldsShouldBePascalCased", Justification=@"Case is correct")]
        LabVIEWPicture = 0x0904,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRF001:ConstFieldsShouldBePascalCased", Justification=@"Case is correct")]
        LabVIEWPath = 0x0905,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        VisionImage = 0x0906,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Utf16String = 0x0A00
        #endregion
    }
    #endregion

    #region VARIABLE DATA TYPE
    /// <summary>
    /// <para>Enum of the Various VarData type enums.</para>
    /// </summary>
    [SuppressMessage(@"Microsoft.Design", @"CA1028:EnumStorageShouldBeInt32", Justification=@"Used for serialization")]
    public enum VarDataType : ushort
    {
        #region Atomic types
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Undefined = 0x0000,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Null = 0x0001,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Logical = 0x0002,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Numeric = 0x0003,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Time64 = 0x0004,


        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Ansi = 0x1005,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Unicode = 0x1006,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Vector = 0x3007,


        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Break = 0x0008,
        #endregion

        #region In the AtomicOrLVDSS category but I think that it ahs not a subtype
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Raw = 0x1009,
        #endregion

        #region Composite
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Cell = 0x100A,
        #endregion

        #region In the AtomicOrLVDSS category but I think that it ahs not a subtype
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Pulse = 0x000B,
        #endregion

        #region Composite
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Dictionary = 0x100C,
        #endregion

        #region In the AtomicOrLVDSS category but I think that it ahs not a subtype
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Pointer = 0x000D,
        #endregion

        #region DAQ Specific
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRF001:ConstFieldsShouldBePascalCased", Justification=@"Case is correct")]
        DAQBlobRemoved = 0x100E,
        #endregion

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        AbsTime = 0x100F,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        RelativeTime = 0x1010,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Id64 = 0x0011,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        LVVariant = 0x1012,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        FlexData = 0x1013,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Testing = 0x0F00
    }

    /// <summary>
    /// <para>Enum of the Various VarData type enums.</para>
    /// </summary>
    [SuppressMessage(@"Microsoft.Design", @"CA1028:EnumStorageShouldBeInt32", Justification=@"Used for serialization")]
    public enum VarDataNumericSubtype : byte
    {
        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        I8 = 0x01,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        I16 = 0x02,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        I32 = 0x03,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        U8 = 0x04,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        U16 = 0x05,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        U32 = 0x06,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Sgl = 0x07,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        Dbl = 0x00,

        /// <summary>
        /// Types from the LabVIEW Flex Data Serialization specification.
        /// </summary>
        BitArray32 = 0x08,
    }
    #endregion
}
