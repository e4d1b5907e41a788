using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>PBrick Leadbyte</summary>
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum LeadByte : byte
    {
        /// <summary>Constant value of 0</summary>
        Zero = 0,

        /// <summary>
        /// Set if data is 8-byte long size format
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        LongFormatFlag = 0x80,

        /// <summary>
        /// Set to indicate variable data
        /// Only relevant when InlineFlag set.
        /// Unset indicates constant data
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        VariableFlag = 0x40,

        /// <summary>
        /// Set to indicate global variable.
        /// Only relevant when InlineFlag un-set
        /// _and_ data is variable in size.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        GlobalVariableFlag = 0x20,

        /// <summary>
        /// FFlag set to indicate negative constant
        /// Only relevant when inlineFlag set
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        NegativeConstantFlag = 0x20,

        /// <summary>
        /// Isolate VAA value when in-lined!!!!
        /// </summary>
        ShortValueMask = 0x1F,

        /// <summary>
        /// Mask to isolate sign bits of inline short value.
        /// This value ANDed with 0x20 should equal 0x20!
        /// </summary>
        ShortValueNegativeBitsMask = 0xE0,

        /// <summary>
        /// Mask to isolate number of bytes to follow.
        /// </summary>
        BytesToFollowMask = 0x03,

        /// <summary>
        /// Indicates a string follows.
        /// </summary>
        NullTerminatedStringToFollow = 0x00,

        /// <summary>
        /// 1 byte follows leading 0 byte (unsigned)
        /// </summary>
        OneByteFollows = 0x01,

        /// <summary>
        /// 2 bytes follow leading 0 byte (unsigned)
        /// </summary>
        TwoBytesFollow = 0x02,

        /// <summary>
        /// 4 bytes follow leading 0 byte (signed)
        /// </summary>
        FourBytesFollow = 0x03,
    }
}
