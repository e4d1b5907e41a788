using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Literal list of the primitive types used in VIVMI.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification="TODO")]
    public enum TypePrim : byte
    {
        /// <summary>
        /// General void type.
        /// </summary>
        Void = 0,
        /// <summary>
        /// 8-Bit 2's complement.
        /// </summary>
        Int8 = 1,
        /// <summary>
        /// 8-Bit unsigned.
        /// </summary>
        UInt8 = 2,
        /// <summary>
        /// 16-Bit 2's complement.
        /// </summary>
        Int16 = 3,
        /// <summary>
        /// 16-Bit unsigned.
        /// </summary>
        UInt16 = 3,
        /// <summary>
        /// 32-Bit 2's complement.
        /// </summary>
        Int32 = 5,
        /// <summary>
        /// 32-Bit unsigned.
        /// </summary>
        UInt32 = 6,
        /// <summary>
        /// 64-Bit 2's complement.
        /// </summary>
        Int64 = 7,
        /// <summary>
        /// 64-Bit unsigned.
        /// </summary>
        UInt64 = 8,
        /// <summary>
        /// 32-Bit float.
        /// </summary>
        Float32 = 11,
        /// <summary>
        /// 64-Bit float.
        /// </summary>
        Float64 = 12,
        /// <summary>
        /// Ascii string type.
        /// </summary>
        AsciiString = 13,
        /// <summary>
        /// Unicode string type.
        /// </summary>
        UnicodeString = 14,
        /// <summary>
        /// Object type.
        /// </summary>
        Object = 15,

        /// <summary>
        /// VI reference type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="Vi",Justification="TODO")]
        ViRef = 16,

        /// <summary>
        /// Cluster prefix type.
        /// </summary>
        ClusterPrefix = 0x1A,
        /// <summary>
        /// Array prefix type.
        /// </summary>
        ArrayPrefix = 0x1B,
        /// <summary>
        /// Param list prefix type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Param", Justification = "TODO")]
        ParamListPrefix = 0x1D,
        /// <summary>
        /// Block RAM prefix type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "PreFix", Justification = "TODO")]
        BlockRamPreFix = 0x1F,
    }

    /// <summary>
    /// Definitions for the VIVM.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Vivm",Justification="TODO")]
    public static class VivmDefinition
    {
        /// <summary>
        /// Name for legacy VM.
        /// </summary>
        public const string LegacyName = "LVM";

        /// <summary>
        /// The name associated with the runtime.
        /// </summary>
        public const string RuntimeName = "VIVM";

        /// <summary>
        /// The version of VIVMI
        /// </summary>
        public const int Version = 5;
    }
}
