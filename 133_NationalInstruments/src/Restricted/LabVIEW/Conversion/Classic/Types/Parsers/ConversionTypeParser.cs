using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// Defines an interface which can parse type objects.
    /// </summary>
    public interface IParseType
    {
        /// <summary>
        /// Parses the specified stream into a type object.
        /// </summary>
        /// <param name="typeParser">The type parser used to recursively parse types.</param>
        /// <returns>The type object.</returns>
        BaseType Parse(TypeParser typeParser);
    }

    /// <summary>
    /// Defines the methods used to create other types.
    /// </summary>
    [MetadataViewImplementation(typeof(ParseTypeInfoImplementation))]
    public interface IParseTypeInfo
    {
        /// <summary>
        /// Gets the type code that can be parsed for.
        /// </summary>
        string TypeCode { get; }
    }

    /// <summary>
    /// Defines the measure data types.
    /// </summary>
    [ClassicSource("//labview/components/tdcore/trunk/12.0/source/tdcore/IMDTManagerForTDCore.h#1", Symbol="MDTFlavor")]
    public enum MeasureDataTypeCode
    {
        /// <summary>
        /// No measure data type.
        /// </summary>
        None = 0,

        /// <summary>
        /// A measure data type for the old uniform double format.
        /// </summary>
        OldUniformDouble,
        
        /// <summary>
        /// A measure data type which is represented internally by a 16-bit integer.
        /// </summary>
        UniformInt16,
        
        /// <summary>
        /// A measure data type which is represented internally by a double-precision number.
        /// </summary>
        UniformDouble,
        
        /// <summary>
        /// An unused measure data type.
        /// </summary>
        Unused2,
        
        /// <summary>
        /// A measure data type which is represented internally by a single-precision floating-point number.
        /// </summary>
        UniformSingle,

        /// <summary>
        /// A measure data type which is represented internally by a timestamp.
        /// </summary>
        Timestamp,
        
        /// <summary>
        /// A measure data type which is represented internally by a digital table.
        /// </summary>
        DigitalTable,
        
        /// <summary>
        /// A measure data type which is represented internally by a digital waveform.
        /// </summary>
        DigitalWaveform,
        
        /// <summary>
        /// Represents the type of free-form waveforms.
        /// </summary>
        ExpressDynamic,
        
        /// <summary>
        /// A measure data type which is represented internally by an extended-precision floating-point number.
        /// </summary>
        UniformExtended,

        /// <summary>
        /// A measure data type which is represented internally by an unsigned 8-bit integer.
        /// </summary>
        UniformUInt8,

        /// <summary>
        /// A measure data type which is represented internally by an unsigned 16-bit integer.
        /// </summary>
        UniformUInt16,

        /// <summary>
        /// A measure data type which is represented internally by an unsigned 32-bit integer.
        /// </summary>
        UniformUInt32,

        /// <summary>
        /// A measure data type which is represented internally by a signed 8-bit integer.
        /// </summary>
        UniformInt8,

        /// <summary>
        /// A measure data type which is represented internally by a signed 32-bit integer.
        /// </summary>
        UniformInt32,

        /// <summary>
        /// A measure data type which is represented internally by a single-precision floating-point number.
        /// </summary>
        UniformComplexSingle,

        /// <summary>
        /// A measure data type which is represented internally by a double-precision floating-point number.
        /// </summary>
        UniformComplexDouble,

        /// <summary>
        /// A measure data type which is represented internally by an extended-precision floating-point number.
        /// </summary>
        UniformComplexExtended,

        /// <summary>
        /// A measure data type which is represented internally by a signed 64-bit integer.
        /// </summary>
        UniformInt64,

        /// <summary>
        /// A measure data type which is represented internally by an unsigned 64-bit integer.
        /// </summary>
        UniformUInt64,
    }

    /// <summary>
    /// Defines the various decoding methods for path types.
    /// </summary>
    public enum Pth1DecodingMethod
    {
        /// <summary>
        /// Never use the Macintosh style of decoding.
        /// </summary>
        NeverUseMacStyle,
        
        /// <summary>
        /// Always use the Macintosh style of decoding.
        /// </summary>
        AlwaysUseMacStyle,
        
        /// <summary>
        /// Decode using the correct method depending on the flags.
        /// </summary>
        PlatformDependent
    }

    /// <summary>
    /// Defines the various refnum types.
    /// </summary>
    public enum RefnumTypeCode
    {
        /// <summary>
        /// A generic refnum type.
        /// </summary>
        Generic = 0,
        
        /// <summary>
        /// A data log refnum.
        /// </summary>
        DataLog = 1,

        /// <summary>
        /// A byte-stream refnum.
        /// </summary>
        ByteStream = 2,
        
        /// <summary>
        /// A device refnum.
        /// </summary>
        Device = 3,
        
        /// <summary>
        /// A refnum which is used to signal an occurrence.
        /// </summary>
        Occur = 4,
        
        /// <summary>
        /// A TCP refnum.
        /// </summary>
        TCPNetConn = 5,
        
        /// <summary>
        /// A VISA refnum.
        /// </summary>
        OldVisa = 6,
        
        /// <summary>
        /// An automation refnum.
        /// </summary>
        Auto = 7,
        
        /// <summary>
        /// A LabVIEW object refnum.
        /// </summary>
        LVObj = 8,
        
        /// <summary>
        /// A menu refnum.
        /// </summary>
        Menu = 9,
        
        /// <summary>
        /// An IVI refnum.
        /// </summary>
        OldIVI = 10,
        
        /// <summary>
        /// An IMAQ refnum.
        /// </summary>
        Imaq = 11,

        /// <summary>
        /// An unused refnum.
        /// </summary>
        Unused3 = 12,

        /// <summary>
        /// A refnum to which device data is streamed.
        /// </summary>
        DataSocket = 13,
        
        /// <summary>
        /// A refnum which represents a VISA sessions.
        /// </summary>
        Visa = 14,
        
        /// <summary>
        /// An IVI refnum.
        /// </summary>
        IVI = 15,
        
        /// <summary>
        /// A UDP refnum.
        /// </summary>
        UDPNetConn = 16,
        
        /// <summary>
        /// A refnum used to signal a notification operation.
        /// </summary>
        Notifier = 17,
        
        /// <summary>
        /// A refnum used to communicate with a queue.
        /// </summary>
        Queue = 18,
        
        /// <summary>
        /// An IrDA refnum.
        /// </summary>
        IrDANetConn = 19,
        
        /// <summary>
        /// A refnum which refers to a class.
        /// </summary>
        GenClass = 20,

        /// <summary>
        /// A class tag type.
        /// </summary>
        GenClassTag = 21,

        /// <summary>
        /// A NI-DAQmx refnum.
        /// </summary>
        DAQMX = 22,
        
        /// <summary>
        /// An event registration refnum.
        /// </summary>
        EventRegistration = 23,
        
        /// <summary>
        /// A .NET refnum.
        /// </summary>
        DotNet = 24,
        
        /// <summary>
        /// A refnum used to signal user-events.
        /// </summary>
        UserEvent = 25,

        /// <summary>
        /// Unused type code.
        /// </summary>
        Unused1 = 26,

        /// <summary>
        /// A refnum to dynamically launched user Code
        /// </summary>
        Callback = 27,

        /// <summary>
        /// Unused type.
        /// </summary>
        Unused2 = 28,

        /// <summary>
        /// A class tag type.
        /// </summary>
        GenClassTagFlatten = 29,

        /// <summary>
        /// A refnum used for identifying an instance of a user-defined ctass.
        /// </summary>
        UDClassInstance = 30,

        /// <summary>
        /// A Bluetooth refnum.
        /// </summary>
        BtNetConn = 31,

        /// <summary>
        /// A refnum used to identify a data value created with a data value reference
        /// </summary>
        DataVal = 32,

        /// <summary>
        /// A refnum used to identify a FIFO created with the Create Typed Locking FIFO
        /// </summary>
        FIFO = 33,

        /// <summary>
        /// A refnum used to identify a TDMS file
        /// </summary>
        TDMSFile = 34,

        /// <summary>
        /// A refnum used to identify a interpreter session
        /// </summary>
        PythonSession = 35,

        /// <summary>
        /// A refnum to TLS client or server configuration.
        /// </summary>
        TransportLayerSecurityConfiguration = 36,

        /// <summary>
        /// Indicates the last refnum type.
        /// </summary>
        Last,
        
        /// <summary>
        /// Indicates a special refnum type.
        /// </summary>
        SpecialLVObj = 1000,
    }

    /// <summary>
    /// Type codes fit in the low byte (0x00 to 0xFF). TypeCodeFlags uses only bits above it, so a
    /// stored value is a code OR'ed with flags. For example, Cluster 0x50 with NameAppended 0x4000
    /// gives 0x4050, and masking with 0xFF gives back 0x50. Enumeration codes are the integer codes
    /// plus 0x10, so Int8 0x01 becomes EnumInt8 0x11 and UInt64 0x08 becomes EnumUInt64 0x18. Unit
    /// codes are the floating codes plus 0x10, so Single 0x09 becomes UnitSingle 0x19 and
    /// ComplexExtended 0x0E becomes UnitComplexExtended 0x1E. Members are not declared in numeric
    /// order and the values have gaps, so do not derive a code from declaration position or treat
    /// the range as contiguous.
    /// </summary>
    [ClassicSource("//labview/components/tdcore/trunk/12.0/source/tdcore/TDDataTypeCodes.h#1")]
    [ClassicSource("//labview/components/tdcore/trunk/12.0/source/tdcore/TDDataTypeCodesAll.h#1")]
    public enum TypeCode
    {
        /// <summary>
        /// A void type.
        /// </summary>
        Void = 0x00,
        
        /// <summary>
        /// An 8-bit integer.
        /// </summary>
        Int8 = 0x01,
        
        /// <summary>
        /// A 16-bit integer.
        /// </summary>
        Int16 = 0x02,
        
        /// <summary>
        /// A 32-bit integer.
        /// </summary>
        Int32 = 0x03,

        /// <summary>
        /// A 64-bit integer.
        /// </summary>
        Int64 = 0x04,

        /// <summary>
        /// An unsigned 8-bit integer.
        /// </summary>
        UInt8 = 0x05,

        /// <summary>
        /// An unsigned 16-bit integer.
        /// </summary>
        UInt16 = 0x06,

        /// <summary>
        /// An unsigned 32-bit integer.
        /// </summary>
        UInt32 = 0x07,

        /// <summary>
        /// An unsigned 64-bit integer.
        /// </summary>
        UInt64 = 0x08,

        /// <summary>
        /// A single-precision number.
        /// </summary>
        Single = 0x09,
        
        /// <summary>
        /// A double-precision number.
        /// </summary>
        Double = 0x0A,
        
        /// <summary>
        /// An extended-paecision number.
        /// </summary>
        Extended = 0x0B,
        
        /// <summary>
        /// A single-precision complex number.
        /// </summary>
        ComplexSingle = 0x0C,
        
        /// <summary>
        /// A double-precision complex nubmer.
        /// </summary>
        ComplexDouble = 0x0D,
        
        /// <summary>
        /// An extended-precision complex number.
        /// </summary>
        ComplexExtended = 0x0E,

        /// <summary>
        /// An enumeration represented by an 8-bit integer.
        /// </summary>
        EnumInt8 = 0x11,

        /// <summary>
        /// An enumeration represented by a 16-bit integer.
        /// </summary>
        EnumInt16 = 0x12,

        /// <summary>
        /// An enumeration represented by a 32-bit integer.
        /// </summary>
        EnumInt32 = 0x13,

        /// <summary>
        /// An enumeration represented by a 64-bit integer.
        /// </summary>
        EnumInt64 = 0x14,

        /// <summary>
        /// An enumeration represented by an 8-bit unsigned integer.
        /// </summary>
        EnumUInt8 = 0x15,

        /// <summary>
        /// An enumeration represented by a 16-bit unsigned integer.
        /// </summary>
        EnumUInt16 = 0x16,

        /// <summary>
        /// An enumeration represented by a 32-bit unsigned integer.
        /// </summary>
        EnumUInt32 = 0x17,

        /// <summary>
        /// An enumeration represented by a 64-bit unsigned integer.
        /// </summary>
        EnumUInt64 = 0x18,

        /// <summary>
        /// A unit type represented by a single-precision number.
        /// </summary>
        UnitSingle = 0x19,

        /// <summary>
        /// A boolean type stored in a U16 for some reason.
        /// </summary>
        BooleanU16 = 0x20,

        /// <summary>
        /// A unit type represented by a double-precision number.
        /// </summary>
        UnitDouble = 0x1A,

        /// <summary>
        /// A unit type represented by an extended-precision number.
        /// </summary>
        UnitExtended = 0x1B,

        /// <summary>
        /// A unit type represented by a single-precision complex number.
        /// </summary>
        UnitComplexSingle = 0x1C,

        /// <summary>
        /// A unit type represented by a double-precision complex number.
        /// </summary>
        UnitComplexDouble = 0x1D,

        /// <summary>
        /// A unit type represented by an extended-precision complex number.
        /// </summary>
        UnitComplexExtended = 0x1E,

        /// <summary>
        /// A boolean.
        /// </summary>
        Boolean = 0x21,

        /// <summary>
        /// A string.
        /// </summary>
        String = 0x30,
        
        /// <summary>
        /// A handle.
        /// </summary>
        Handle = 0x31,

        /// <summary>
        /// A path.
        /// </summary>
        Path = 0x32,

        /// <summary>
        /// A picture.
        /// </summary>
        Picture = 0x33,

        /// <summary>
        /// A C-style string.
        /// </summary>
        CString = 0x34,

        /// <summary>
        /// A pascal-style string.
        /// </summary>
        PascalString = 0x35,
        
        /// <summary>
        /// Indicates that a type has a C-Style string appended after the data.
        /// </summary>
        AppendCStringCode = 0x36,

        /// <summary>
        /// A tag name.
        /// </summary>
        Tag = 0x37,

        /// <summary>
        /// A data socket string.
        /// </summary>
        DSString = 0x38,

        /// <summary>
        /// A std::string as returned by the external code interface.
        /// </summary>
        StdString = 0x39,

        /// <summary>
        /// A substring.
        /// </summary>
        Substring = 0x3F,

        /// <summary>
        /// An array.
        /// </summary>
        Array = 0x40,
        
        /// <summary>
        /// A data-only array.
        /// </summary>
        ArrayDataPointer = 0x41,

        /// <summary>
        /// A subarray.
        /// </summary>
        SubArray = 0x4F,

        /// <summary>
        /// A cluster.
        /// </summary>
        Cluster = 0x50,

        /// <summary>
        /// A numeric cluster.
        /// </summary>
        NumericCluster = 0x51,

        /// <summary>
        /// A variant.
        /// </summary>
        Variant = 0x52,

        /// <summary>
        /// An LVVariant.
        /// </summary>
        LVVariant = 0x53,

        /// <summary>
        /// A MeasureData as returned by the external code interface.
        /// </summary>
        MeasureData = 0x54,

        /// <summary>
        /// A fixed-point type.
        /// </summary>
        FixedPoint = 0x5F,

        /// <summary>
        /// A block, needed for old-style resources.
        /// </summary>
        Block = 0x60,

        /// <summary>
        /// A type block which may contain blocks or containers.
        /// </summary>
        TypeBlock = 0x61,

        /// <summary>
        /// A void block.
        /// </summary>
        VoidBlock = 0x62,

        /// <summary>
        /// An odd-sized block.
        /// </summary>
        AlignedBlock = 0x63,

        /// <summary>
        /// A repeated block.
        /// </summary>
        RepeatedBlock = 0x64,

        /// <summary>
        /// An alignment marker.
        /// </summary>
        AlignmentMarker = 0x65,

        /// <summary>
        /// A refnum.
        /// </summary>
        Refnum = 0x70,

        /// <summary>
        /// A sub-typed refnum.
        /// </summary>
        RefnumWithSubType = 0x71,

        /// <summary>
        /// An array of refnums.
        /// </summary>
        RefnumArray = 0x72,

        /// <summary>
        /// A set collection.
        /// </summary>
        SetCollection = 0x73,

        /// <summary>
        /// A map collection.
        /// </summary>
        MapCollection = 0x74,

        /// <summary>
        /// A pointer.
        /// </summary>
        Pointer = 0x80,

        /// <summary>
        /// An array dimension.
        /// </summary>
        DimensionSize = 0x81,

        /// <summary>
        /// A jump buffer.
        /// </summary>
        JumpBuffer = 0x82,

        /// <summary>
        /// Indicates a pointer to code.
        /// </summary>
        PointerToCode = 0x83,

        /// <summary>
        /// Indicates an external data item.
        /// </summary>
        ExternalData = 0x84,

        /// <summary>
        /// An interface with no data.
        /// </summary>
        ArrayInterface = 0xA0,

        /// <summary>
        /// An interface which indirects the data through an ArrayInterface.
        /// </summary>
        InterfaceToData = 0xA1,

        /// <summary>
        /// Indicates that a graph node is passing a parameter by value.
        /// </summary>
        ByValueCode = 0xEE,
 
        /// <summary>
        /// Indicates a function.
        /// </summary>
        Function = 0xF0,

        /// <summary>
        /// A typedef.
        /// </summary>
        Typedef = 0xF1,

        /// <summary>
        /// A polymorphic VI type.
        /// </summary>
        PolyVI = 0xF2,

        /// <summary>
        /// Indicates a bad wire.
        /// </summary>
        BadWire = 0xFF,
    }

    /// <summary>
    /// Defines some flags which are OR'ed with the type code to indicate additional type properties.
    /// </summary>
    [Flags]
    public enum TypeCodeFlags
    {
        /// <summary>
        /// No flags set.
        /// </summary>
        None         = 0,

        /// <summary>
        /// Set if the type has the no shrink property applied.
        /// </summary>
        NoShrink     = 0x1000,

        /// <summary>
        /// Indicates that flatten/unflatten should copy the data.
        /// </summary>
        CopyData     = 0x2000,

        /// <summary>
        /// Set if the type indicates that it the default default.
        /// </summary>
        DefaultDefaultValue = 0x0800,

        /// <summary>
        /// Indicates that a type is ephural.
        /// </summary>
        Empheral     = 0x0200,

        /// <summary>
        /// Indicates that a type is generic, used for instantiation.
        /// </summary>
        Generic = 0x0400,

        /// <summary>
        /// Indicates that a name is appended to the type.
        /// </summary>
        NameAppended = 0x4000,

        /// <summary>
        /// This is the highest flag bit. Together the flags cover 0xFE00, and no member uses
        /// 0x0100, so none of them collides with a TypeCode in the low byte. The enum is
        /// int-backed, so 0x8000 stays positive.
        /// </summary>
        NoSelect     = 0x8000,
    }
}
