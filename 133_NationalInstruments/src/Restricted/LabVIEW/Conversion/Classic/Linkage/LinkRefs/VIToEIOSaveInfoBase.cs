/*
 * Reads the EIO save info. The base BaseToCItemSaveInfo fields come first, followed by a long
 * string signature and a boolean patched state. The base offset is passed back unchanged.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;

    /// <summary>
    ///     Represents a VIToEIOSaveInfo
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "VIToEIOSaveInfoBase")]
    internal class VIToEIOSaveInfoBase : BaseToCItemSaveInfo
    {
        /// <summary>
        /// Filled by Unflatten from the long string that follows the base fields.
        /// </summary>
        public string PersistedSignature
        {
            get;
            set;
        }

        /// <summary>
        /// Filled by Unflatten from the boolean that follows the signature.
        /// </summary>
        public bool PersistedPatchedState
        {
            get;
            set;
        }

        public VIToEIOSaveInfoBase(IMessageLog errorLog) : base(errorLog)
        {
        }

        /// <summary>
        /// Returns the offset from base.Unflatten as is, because the two extra reads do not change
        /// it.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int offset = base.Unflatten(reader, vi, referName);

            // The signature must be read before the boolean, because that is the order in the
            // stream.
            PersistedSignature = reader.ReadLongString();
            PersistedPatchedState = reader.ReadBoolean();

            return offset;
        }
    }
}
