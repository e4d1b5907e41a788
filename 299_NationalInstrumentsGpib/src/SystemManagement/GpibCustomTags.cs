/*
 * Defines fixed attribute tags, each pairing a numeric identifier with a property type, for
 * storing GPIB interface settings on a remote target. Each Bool tag corresponds to a bool setting
 * in GpibSymbols and each UnsignedInt tag to a uint setting there, except the self-test result,
 * which has no matching symbol.
 */
using System;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Gpib.SystemManagement
{
    /// <summary>
    /// Provides the set of custom tags to be persisted on the remote target for Gpib hardware options.
    /// </summary>
    internal class GpibCustomTags
    {
        public GpibCustomTags()
        { }

        /// <summary>
        /// Identifiers here step by 0x1000 from 0x03000000, and each tag's PropertyType matches the
        /// C# type of the corresponding GpibSymbols property.
        /// </summary>
        public static readonly AttributeTag SystemController = new AttributeTag(0x03000000, PropertyType.Bool);
        public static readonly AttributeTag IoTimeout = new AttributeTag(0x03001000, PropertyType.UnsignedInt);
        public static readonly AttributeTag Autopolling = new AttributeTag(0x03002000, PropertyType.Bool);
        public static readonly AttributeTag SendEoiAtEndOfWrite = new AttributeTag(0x03003000, PropertyType.Bool);
        public static readonly AttributeTag TerminateReadOnEos = new AttributeTag(0x03004000, PropertyType.Bool);
        /// <summary>
        /// Stored as UnsignedInt to match the uint EosByte symbol, not as a single-byte type.
        /// </summary>
        public static readonly AttributeTag EosByte = new AttributeTag(0x03005000, PropertyType.UnsignedInt);
        public static readonly AttributeTag EightBitEosCompare = new AttributeTag(0x03006000, PropertyType.Bool);
        public static readonly AttributeTag SetEoiWithEosOnWrite = new AttributeTag(0x03007000, PropertyType.Bool);
        public static readonly AttributeTag Hs488CableLength = new AttributeTag(0x03008000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ParallelPollDuration = new AttributeTag(0x03009000, PropertyType.UnsignedInt);
        public static readonly AttributeTag AssertRenWhenSc = new AttributeTag(0x0300A000, PropertyType.Bool);
        public static readonly AttributeTag BusTiming = new AttributeTag(0x0300B000, PropertyType.UnsignedInt);
        public static readonly AttributeTag GPIBInterfaceSelfTestResult = new AttributeTag(0x0300E000, PropertyType.UnsignedInt);
    }
}
