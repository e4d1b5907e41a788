using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Encoding of a command argument.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification = "TODO")]
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum ArgEncoding : byte
    {
        /// <summary>
        /// Bits 5 and 6 select the argument kind; for example, masking 0x35 with 0x60 gives 0x20,
        /// which is LocalRef.
        /// </summary>
        TypeEnumMask = 0x60,

        /// <summary>
        /// When the top bit is set, the argument spans more than one byte; Extension1 and
        /// Extension2 both have this bit set.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multibyte", Justification = "TODO")]
        MultibyteMask = 0x80,

        /// <summary>
        /// Zero in the type bits means the value is inline, and the low five bits are read through
        /// MicroValueMask.
        /// </summary>
        InlineData = 0x00,

        LocalRef = 0x20,

        GlobalRef = 0x40,

        /// <summary>
        /// 0xc0 is the multibyte bit plus GlobalRef's bit, so masking with TypeEnumMask alone reads
        /// it as GlobalRef; test MultibyteMask first.
        /// </summary>
        Extension1 = 0xc0,

        /// <summary>
        /// 0xe0 sets every bit of TypeEnumMask plus the multibyte bit, so it cannot be told apart
        /// from the other kinds by the type bits alone.
        /// </summary>
        Extension2 = 0xe0,

        /// <summary>
        /// integer value embedded within the command
        /// </summary>
        MicroValueMask = 0x1f,
    }

    /// <summary>
    /// Arg size for embedded data.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Inlined", Justification = "TODO")]
    public enum ArgInlinedDataSize : byte
    {
        /// <summary>
        /// size
        /// </summary>
        OneByte,

        /// <summary>
        /// size
        /// </summary>
        TwoBytes,

        /// <summary>
        /// size
        /// </summary>
        FourBytes,

        /// <summary>
        /// size
        /// </summary>
        EightBytes,

        /// <summary>
        /// size
        /// </summary>
        SixteenBytes,

        /// <summary>
        /// next byte defines the size
        /// </summary>
        FlatBufferOfBytes
    }

    /// <summary>
    /// The type of data in a command argument.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum ArgType
    {
        /// <summary>
        /// Values are implicit and positional, so reordering changes the stored numbers.
        /// </summary>
        Integer,

        FloatingPoint32,

        FloatingPoint64,

        /// <summary>
        /// symbol to be resolved
        /// </summary>
        Object,

        /// <summary>
        /// symbol to be resolved
        /// </summary>
        LocalOffset,

        /// <summary>
        /// symbol to be resolved
        /// </summary>
        GlobalOffset,

        /// <summary>
        /// symbol to be resolved
        /// </summary>
        ProgramOffset,

        /// <summary>
        /// symbol to be resolved
        /// </summary>
        ClumpIndex,

        /// <summary>
        /// Compare with the ConditionCode enum in this file for the bit layout of this argument.
        /// </summary>
        ConditionCode,

        TypeCode,

        FlattenedData,
    }

    /// <summary>
    /// The comparison used in a branching operation.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum ConditionCode : byte
    {
        /// <summary>
        /// This numbering differs from RxeConditionCode, where EqualTo is 4 and LessThan is 0; map
        /// between them explicitly rather than casting.
        /// </summary>
        EqualTo = 0x00,

        NotEqualTo = 0x01,

        LessThan = 0x02,

        GreaterThan = 0x03,

        LessThanOrEqualTo = 0x04,

        GreaterThanOrEqualTo = 0x05,

        /// <summary>
        /// The low three bits hold the comparison; for example, 0x12 masked with 0x07 gives 0x02,
        /// which is LessThan, with BranchIfTrueFlag also set.
        /// </summary>
        EnumMask = 0x07,

        /// <summary>
        /// Bit 4 lies outside EnumMask, so it can be combined with any comparison.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        BranchIfTrueFlag = 0x10,
    }

    /// <summary>
    /// Sections in a module file.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum ModuleSection : byte
    {
        None = 0x00,

        FileHeader = 0x01,

        TopVISection = 0x02,

        VISection = 0x03,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Aliase", Justification = "TODO")]
        VIReentrantAliase = 0x04,

        SubClump = 0x05,

        Occurrence = 0x06,

        Queue = 0x07,

        VIImportSection = 0x08,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dicionary", Justification = "TODO")]
        TypeDicionarySection = 0x09,

        ConstantDataSection = 0x0a,

        SymbolNameSection = 0x0b,
    }
}
