using NationalInstruments.Core;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Constants for the built-in type names.
    /// </summary>
    public static class BuiltInTypeNames
    {
        /// <summary>
        /// The built in type name for Error cluster.
        /// </summary>
        public const string Error = "Error";

        /// <summary>
        /// The built in type name for Color.
        /// </summary>
        public const string Color = "Color";
    }

    /// <summary>
    /// The kind of encoding of the numeric.
    /// </summary>
    public enum DataEncoding
    {
        /// <summary>
        /// Unsigned number
        /// </summary>
        Unsigned,

        /// <summary>
        /// Signed number
        /// </summary>
        Signed
    }

    /// <summary>
    /// The endianness of the numeric data.
    /// </summary>
    public enum DataEndianness
    {
        /// <summary>
        /// Big endianness.
        /// </summary>
        Big,

        /// <summary>
        /// Little endianness.
        /// </summary>
        Little,
    }

    /// <summary>
    /// The bit width of the numeric.
    /// </summary>
    public enum DataUnit
    {
        /// <summary>
        /// 8 bit width
        /// </summary>
        D8Bit,

        /// <summary>
        /// 16 bit width
        /// </summary>
        D16Bit,

        /// <summary>
        /// 32 bit width
        /// </summary>
        D32Bit,

        /// <summary>
        /// 64 bit width
        /// </summary>
        D64Bit
    }

    /// <summary>
    /// External data type code for OLE Variant, etc.
    /// </summary>
    public enum ExternalDataTypeCode
    {
        /// <summary>
        /// Type is not external.
        /// </summary>
        None,

        /// <summary>
        /// OLE Variant type.
        /// </summary>
        OLEVariant,

        /// <summary>
        /// OLE Dispatch type.
        /// </summary>
        Dispatch,

        /// <summary>
        /// Unknown type.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Flags describing a function type.
    /// </summary>
    [Flags]
    public enum FunctionTypeFlag
    {
        /// <summary>
        /// The function is asynchronous.
        /// </summary>
        Asynchronous = 0x100,

        /// <summary>
        /// The function is non-functional.
        /// </summary>
        NonFunctional = 0x200,

        /// <summary>
        /// The function is a subroutine.
        /// </summary>
        Subroutine = 0x400,

        /// <summary>
        /// The function is a subsystem.
        /// </summary>
        Subsystem = 0x800,

        /// <summary>
        /// The function is recursive.
        /// </summary>
        Recursive = 0x8000,
    }

    /// <summary>
    /// A type that is identified by a qualified name.
    /// </summary>
    public interface IQualifiedNameType
    {
        /// <summary>
        /// The namespace of the type.
        /// </summary>
        string TypeNamespace { get; }

        /// <summary>
        /// The class name of the type.
        /// </summary>
        string ClassName { get; }

        /// <summary>
        /// The qualified name of the type.
        /// </summary>
        QualifiedName TypeQualifiedName { get; }
    }

    /// <summary>
    /// Converts a classic type.
    /// </summary>
    public interface ITypeConverter
    {
        /// <summary>
        /// Converts the given type.
        /// </summary>
        /// <param name="baseType">The type to convert.</param>
        /// <returns>The result of the conversion.</returns>
        Task<TypeConversionResult> ConvertTypeAsync(BaseType baseType);
    }

    /// <summary>
    /// Flags describing a function parameter.
    /// </summary>
    [ClassicSource("penguin://labview/components/tdcore/trunk/14.0/source/tdcore/TDFunction.h#2", FirstLine = 28, LastLine = 38)]
    [Flags]
    public enum ParameterFlags : uint
    {
        /// <summary>
        /// No flags.
        /// </summary>
        None = 0,

        /// <summary>
        /// The parameter is an indicator only.
        /// </summary>
        IndicatorOnly = 0x100,

        /// <summary>
        /// A copy of the parameter is required.
        /// </summary>
        CopyRequired = 0x200,

        /// <summary>
        /// The parameter is in place.
        /// </summary>
        InPlace = 0x400,

        /// <summary>
        /// Mask for the in place connection number.
        /// </summary>
        InPlaceConnectionNumberMask = 0x1F,

        /// <summary>
        /// Mask for the allocation group.
        /// </summary>
        AllocationGroupMask = 0xE0,

        /// <summary>
        /// The connection is recommended.
        /// </summary>
        RecommendedConnection = 0x800,

        /// <summary>
        /// The connection is required.
        /// </summary>
        RequiredConnection = 0x1000,

        /// <summary>
        /// High mask for the allocation group.
        /// </summary>
        AllocationGroupHighMask = 0x6000,

        /// <summary>
        /// The connection is a dynamic dispatch connection.
        /// </summary>
        DynamicDispatchConnection = 0x8000,

        /// <summary>
        /// The parameter is a resizer.
        /// </summary>
        Resizer = 0x10000,

        /// <summary>
        /// The parameter is a slice.
        /// </summary>
        Slice = 0x20000,

        /// <summary>
        /// The parameter is a thralled output.
        /// </summary>
        IsThralledOutput = 0x40000,
    }

    /// <summary>
    /// The tag code is used to indicate the family of tags for a refnum type.
    /// </summary>
    public enum TagTypeCode
    {
        /// <summary>
        /// There is no tag code.
        /// </summary>
        None = 0,

        /// <summary>
        /// This is a DSC refnum type.
        /// </summary>
        DSC = 1,

        /// <summary>
        /// This is an old DAQ refnum type.
        /// </summary>
        OldDAQ = 2,

        /// <summary>
        /// This is an IVI refnum type.
        /// </summary>
        IVI = 3,

        /// <summary>
        /// This is a VISA refnum type.
        /// </summary>
        VISA = 4,

        /// <summary>
        /// This is a Class refnum type.
        /// </summary>
        GenClass = 5,

        /// <summary>
        /// This tag is unused. It was used at some point in time for a ValueTag.
        /// </summary>
        Unused1 = 6,

        /// <summary>
        /// This is a Front Panel refnum type.
        /// </summary>
        FP = 7,

        /// <summary>
        /// This tag is unused. It was used at some point in time for Motion refnums.
        /// </summary>
        Motion = 8,

        /// <summary>
        /// This tag is for DAQmx Task refnums.
        /// </summary>
        DAQmxTask = 9,

        /// <summary>
        /// This tag is for DAQmx Channel refnums.
        /// </summary>
        DAQmxChannel = 10,

        /// <summary>
        /// This tag is for DAQmx Scale refnums.
        /// </summary>
        DAQmxScale = 11,

        /// <summary>
        /// This tag is for DAQmx Device refnums.
        /// </summary>
        DAQmxDevice = 12,

        /// <summary>
        /// This tag is for DAQmx Terminal refnums.
        /// </summary>
        DAQmxTerminal = 13,

        /// <summary>
        /// This tag is for DAQmx Physical Channel refnums.
        /// </summary>
        DAQmxPhysChan = 14,

        /// <summary>
        /// This tag is for DAQmx Trigger refnums.
        /// </summary>
        DAQmxTrigger = 15,

        /// <summary>
        /// This tag is for DAQmx Switch refnums.
        /// </summary>
        DAQmxSwitch = 16,

        /// <summary>
        /// This tag is for DAQmx Signal refnums.
        /// </summary>
        DAQmxSignal = 17,

        /// <summary>
        /// This tag is unused. It was used (an expired BETA) for a DAQmxSubTaskTag.
        /// </summary>
        Unused2 = 18,

        /// <summary>
        /// This tag is for CAN Task refnums.
        /// </summary>
        CANTask = 19,

        /// <summary>
        /// This tag is for CAN Interface refnums.
        /// </summary>
        CANInterface = 20,

        /// <summary>
        /// This tag is for CAN Channel refnums.
        /// </summary>
        CANChannel = 21,

        /// <summary>
        /// This tag is for Open Session refnums.
        /// </summary>
        OpenSession = 22,

        /// <summary>
        /// The number of tags in this enum.
        /// </summary>
        Nums = 23,

        /// <summary>
        /// Named by the type mappings (the default old tag type code); its number is not in the tree: the next free value.
        /// </summary>
        Cluster = 24,
    }
}
