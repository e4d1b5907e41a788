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

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// One LabVIEW flex data value held as its packet: a 16-bit metadata word (element kind and
    /// FlexDataType), the value's little-endian bytes, then any attribute elements. A new instance
    /// holds an empty packet, whose type is Illegal.
    /// </summary>
    public sealed class FlexData : ISerializable, IComparable<FlexData>
    {
        const int MetadataSize = sizeof(ushort);

        byte[] _packet = new byte[0];

        public FlexData()
        {
        }

        public FlexData(FlexData that)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(that, "that");
            _packet = (byte[])that._packet.Clone();
        }

        public FlexData(bool value) { SetScalar(value); }
        public FlexData(sbyte value) { SetScalar(value); }
        public FlexData(byte value) { SetScalar(value); }
        public FlexData(short value) { SetScalar(value); }
        public FlexData(ushort value) { SetScalar(value); }
        public FlexData(int value) { SetScalar(value); }
        public FlexData(uint value) { SetScalar(value); }
        public FlexData(ulong value) { SetScalar(value); }
        public FlexData(float value) { SetScalar(value); }
        public FlexData(double value) { SetScalar(value); }

        public FlexData(AbsTime value)
        {
            byte[] packet = NewPacket(FlexDataType.Timestamp, AbsTime.StaticSerializationSize);
            FlexDataBufferHelpers.SetTimestamp(packet, MetadataSize, value);
            _packet = packet;
        }

        /// <summary>
        /// A string as an AnsiString (bytes of the platform's ANSI code page) or a Utf16String.
        /// </summary>
        public FlexData(string value, FlexDataType stringType)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(value, "value");
            if (FlexDataType.Utf16String == stringType)
            {
                SetVector(Encoding.Unicode.GetBytes(value), stringType, sizeof(char));
            }
            else if (FlexDataType.AnsiString == stringType)
            {
                SetOneByteVector(LittleEndian.AnsiEncodingForPlatform.GetBytes(value), stringType);
            }
            else
            {
                throw new BadTypeException("expected a string type");
            }
        }

        public FlexDataType FlexType
        {
            get
            {
                return _packet.Length < MetadataSize
                    ? FlexDataType.Illegal
                    : (FlexDataType)(FlexDataBufferHelpers.GetUI16(_packet, 0) & (ushort)FlexDataMetadataType.DataTypeMask);
            }
        }

        /// <summary>
        /// True when attribute elements follow the value in the packet.
        /// </summary>
        public bool HasAttributes
        {
            get { return ValueEnd < _packet.Length; }
        }

        public double NumericAsFloatingPoint
        {
            get { return Convert.ToDouble(ReadNumeric(), CultureInfo.InvariantCulture); }
        }

        public ulong NumericAsUnsignedInteger
        {
            get
            {
                try
                {
                    return Convert.ToUInt64(ReadNumeric(), CultureInfo.InvariantCulture);
                }
                catch (OverflowException overflow)
                {
                    throw new UnableToConvertException("numeric value is out of the unsigned range", overflow);
                }
            }
        }

        public bool Boolean
        {
            get
            {
                if (FlexDataType.OneByteBoolean != FlexType && FlexDataType.TwoByteBoolean != FlexType)
                {
                    throw new BadTypeException("expected a boolean type");
                }
                return (bool)ReadScalar();
            }
        }

        public string String
        {
            get
            {
                if (FlexDataType.Utf16String == FlexType)
                {
                    return Encoding.Unicode.GetString(FlexDataBufferHelpers.CopyByteVectorFromBuffer(_packet, MetadataSize, sizeof(char)));
                }
                if (FlexDataType.AnsiString == FlexType)
                {
                    return LittleEndian.AnsiEncodingForPlatform.GetString(OneByteVector);
                }
                throw new BadTypeException("expected a string type");
            }
        }

        public byte[] OneByteVector
        {
            get
            {
                if (TypeGroup(FlexType) != (int)FlexDataByteType.OneByteVectors)
                {
                    throw new BadTypeException("expected a one-byte vector type");
                }
                return FlexDataBufferHelpers.CopyByteVectorFromBuffer(_packet, MetadataSize, 1);
            }
        }

        public AbsTime Timestamp
        {
            get
            {
                if (FlexDataType.Timestamp != FlexType)
                {
                    throw new BadTypeException("expected a timestamp");
                }
                return FlexDataBufferHelpers.GetTimestamp(_packet, MetadataSize);
            }
        }

        public void SetVoid()
        {
            _packet = NewPacket(FlexDataType.Void, 0);
        }

        /// <summary>
        /// Sets a one-byte vector type (AnsiString, Binary, ...) to the given bytes.
        /// </summary>
        public void SetOneByteVector(IList<byte> bytes, FlexDataType vectorType)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(bytes, "bytes");
            if (TypeGroup(vectorType) != (int)FlexDataByteType.OneByteVectors)
            {
                throw new BadTypeException("expected a one-byte vector type");
            }
            SetVector(bytes, vectorType, 1);
        }

        /// <summary>
        /// A UInt32 packet length, then the packet.
        /// </summary>
        public int SerializationSize
        {
            get { return sizeof(uint) + _packet.Length; }
        }

        public void Serialize(BinaryWriter stream)
        {
            LittleEndian.Serialize((uint)_packet.Length, stream);
            stream.Write(_packet);
        }

        public void Deserialize(BinaryReader stream)
        {
            uint length;
            LittleEndian.Deserialize(out length, stream);
            if (length > int.MaxValue)
            {
                throw new FlexDataSyntaxErrorException("FlexData packet is limited to 2^31 bytes in managed code");
            }
            LittleEndian.CheckDeserializationSize((int)length, stream);

            var read = new FlexData { _packet = stream.ReadBytes((int)length) };
            if (read._packet.Length > 0 && (read._packet.Length < MetadataSize
                || (FlexDataBufferHelpers.GetUI16(read._packet, 0) & (ushort)FlexDataMetadataType.ElementTypeMask) != (ushort)FlexDataMetadataType.TypeElement
                || read.ValueEnd > read._packet.Length))
            {
                throw new FlexDataSyntaxErrorException("invalid FlexData buffer");
            }
            _packet = read._packet;
        }

        /// <summary>
        /// Orders by type, then by value for numbers, booleans and timestamps, then byte by byte.
        /// </summary>
        public int CompareTo(FlexData other)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(other, "other");
            int result = ((ushort)FlexType).CompareTo((ushort)other.FlexType);
            if (0 == result && (FlexDataBufferHelpers.IsSupportedScalarNumericType(FlexType, true) || FlexDataType.TwoByteBoolean == FlexType))
            {
                result = ((IComparable)ReadScalar()).CompareTo(other.ReadScalar());
            }
            else if (0 == result && FlexDataType.Timestamp == FlexType)
            {
                result = Timestamp.CompareTo(other.Timestamp);
            }
            if (0 == result)
            {
                result = FlexDataBufferHelpers.CompareBuffers(_packet, 0, other._packet, 0, Math.Min(_packet.Length, other._packet.Length));
            }
            return 0 != result ? result : _packet.Length - other._packet.Length;
        }

        public override bool Equals(object obj)
        {
            var other = obj as FlexData;
            return null != other && 0 == CompareTo(other);
        }

        public override int GetHashCode()
        {
            int hash = _packet.Length;
            foreach (byte b in _packet)
            {
                hash = (hash * 31) + b;
            }
            return hash;
        }

        public override string ToString()
        {
            FlexDataType type = FlexType;
            if (FlexDataBufferHelpers.IsSupportedScalarNumericType(type, true) || FlexDataType.TwoByteBoolean == type)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", type, ReadScalar());
            }
            if (FlexDataType.Utf16String == type || FlexDataType.AnsiString == type)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", type, String);
            }
            if (FlexDataType.Timestamp == type)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", type, Timestamp);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}({1} bytes)", type, _packet.Length);
        }

        void SetScalar<TNumeric>(TNumeric value)
        {
            var properties = (FlexDataNumericTypeProperties<TNumeric>)FlexDataBufferHelpers.GetPropertiesForNumericType(typeof(TNumeric));
            byte[] packet = NewPacket(properties.FlexType, (int)properties.SizeInBytes);
            properties.WriteValue(packet, MetadataSize, value);
            _packet = packet;
        }

        void SetVector(IList<byte> bytes, FlexDataType vectorType, uint elementSize)
        {
            byte[] packet = NewPacket(vectorType, sizeof(uint) + bytes.Count);
            FlexDataBufferHelpers.CopyByteVectorToBuffer(packet, MetadataSize, bytes, elementSize);
            _packet = packet;
        }

        static byte[] NewPacket(FlexDataType type, int valueSize)
        {
            var packet = new byte[MetadataSize + valueSize];
            FlexDataBufferHelpers.SetUI16(packet, 0, (ushort)((ushort)FlexDataMetadataType.TypeElement | (ushort)type));
            return packet;
        }

        /// <summary>
        /// The size group of a type: bits 8 to 12 (FlexDataByteType).
        /// </summary>
        static int TypeGroup(FlexDataType type)
        {
            return (ushort)type & (ushort)FlexDataByteType.TypeSizeMask;
        }

        /// <summary>
        /// Where the value ends in the packet: scalars take 1, 2, 4, 8, 16 or 32 bytes by their size
        /// group, vectors a UInt32 element count and the elements; aggregates run to the packet's end.
        /// </summary>
        long ValueEnd
        {
            get
            {
                int group = TypeGroup(FlexType);
                if (_packet.Length < MetadataSize)
                {
                    return _packet.Length;
                }
                if (group <= (int)FlexDataByteType.LastScalarType)
                {
                    return MetadataSize + (0 == group ? 0 : 1 << ((group >> 8) - 1));
                }
                if (group >= (int)FlexDataByteType.OneByteVectors && group <= (int)FlexDataByteType.FourByteVectors)
                {
                    if (_packet.Length < MetadataSize + sizeof(uint))
                    {
                        return long.MaxValue;
                    }
                    long elementSize = 1L << ((group - (int)FlexDataByteType.OneByteVectors) >> 8);
                    return MetadataSize + sizeof(uint) + (FlexDataBufferHelpers.GetUI32(_packet, MetadataSize) * elementSize);
                }
                return _packet.Length;
            }
        }

        object ReadNumeric()
        {
            if (!FlexDataBufferHelpers.IsSupportedScalarNumericType(FlexType, false))
            {
                throw new BadTypeException("expected a scalar numeric type");
            }
            return ReadScalar();
        }

        object ReadScalar()
        {
            switch (FlexType)
            {
                case FlexDataType.OneByteSignedInteger: return FlexDataBufferHelpers.GetI8(_packet, MetadataSize);
                case FlexDataType.OneByteUnsignedInteger: return FlexDataBufferHelpers.GetUI8(_packet, MetadataSize);
                case FlexDataType.OneByteBoolean: return FlexDataBufferHelpers.GetOneByteBoolean(_packet, MetadataSize);
                case FlexDataType.TwoByteSignedInteger: return FlexDataBufferHelpers.GetI16(_packet, MetadataSize);
                case FlexDataType.TwoByteUnsignedInteger: return FlexDataBufferHelpers.GetUI16(_packet, MetadataSize);
                case FlexDataType.TwoByteBoolean: return 0 != FlexDataBufferHelpers.GetUI16(_packet, MetadataSize);
                case FlexDataType.FourByteSignedInteger: return FlexDataBufferHelpers.GetI32(_packet, MetadataSize);
                case FlexDataType.FourByteUnsignedInteger: return FlexDataBufferHelpers.GetUI32(_packet, MetadataSize);
                case FlexDataType.FourByteFloatingPoint: return FlexDataBufferHelpers.GetF32(_packet, MetadataSize);
                case FlexDataType.EightByteSignedInteger: return FlexDataBufferHelpers.GetI64(_packet, MetadataSize);
                case FlexDataType.EightByteUnsignedInteger: return FlexDataBufferHelpers.GetUI64(_packet, MetadataSize);
                case FlexDataType.EightByteFloatingPoint: return FlexDataBufferHelpers.GetF64(_packet, MetadataSize);
                default: throw new BadTypeException("expected a scalar type");
            }
        }
    }
}
