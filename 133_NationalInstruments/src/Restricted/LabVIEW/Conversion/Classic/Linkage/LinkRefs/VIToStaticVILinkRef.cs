/*
 * Holds a link to a static VI. VILinkRef reads the VI link info, and then one 32-bit word is
 * stored as a flags value. Two bits of that word are exposed as StrictlyTyped and WeakLinkage.
 * Equality adds those two flags to VILinkRef's comparison of VILinkInfo.
 */
using System;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToStaticVILinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.VIToStaticVILinkRef)]
    internal class VIToStaticVILinkRef : VILinkRef
    {
        /// <summary>
        /// Holds the raw 32-bit word from the stream. Bits with no name in
        /// VIToStaticVILinkRefSettings are kept here but are never exposed.
        /// </summary>
        private VIToStaticVILinkRefSettings _flags;

        public bool StrictlyTyped
        {
            get
            {
                // True when the StrictlyTyped bit is set, whatever the other bits hold.
                return (_flags & VIToStaticVILinkRefSettings.StrictlyTyped) != 0;
            }
            set
            {
                // Setting or clearing changes only the StrictlyTyped bit. For example, with
                // StrictlyTyped and WeakLinkage both set, assigning false leaves only WeakLinkage
                // set.
                if (value)
                {
                    _flags |= VIToStaticVILinkRefSettings.StrictlyTyped;
                }
                else
                {
                    _flags &= ~VIToStaticVILinkRefSettings.StrictlyTyped;
                }
            }
        }

        public bool WeakLinkage
        {
            get
            {
                // True when the WeakLinkage bit is set, whatever the other bits hold.
                return (_flags & VIToStaticVILinkRefSettings.WeakLinkage) != 0;
            }
            set
            {
                // Setting or clearing changes only the WeakLinkage bit and leaves StrictlyTyped
                // and any other bits as they were.
                if (value)
                {
                    _flags |= VIToStaticVILinkRefSettings.WeakLinkage;
                }
                else
                {
                    _flags &= ~VIToStaticVILinkRefSettings.WeakLinkage;
                }
            }
        }

        /// <summary>
        /// Compares VILinkInfo through VILinkRef, then the two named flags. Two refs that differ
        /// only in unnamed bits of _flags compare equal.
        /// </summary>
        public override bool Equals(ILinkRef other)
        {
            VIToStaticVILinkRef otherAsVIToStaticVI = other as VIToStaticVILinkRef;
            return (otherAsVIToStaticVI != null
                && base.Equals(other)
                && (WeakLinkage == otherAsVIToStaticVI.WeakLinkage)
                && (StrictlyTyped == otherAsVIToStaticVI.StrictlyTyped));
        }

        /// <summary>
        ///     Restore the link ref from a stream.
        /// </summary>
        /// <param name="reader">
        ///     Stream from which to read the link ref.
        /// </param>
        /// <param name="vi">
        ///     VI being translated.
        /// </param>
        /// <param name="referName">
        ///     The file path, which is not used in this implementation.
        /// </param>
        [ClassicSource("//labview/branches/Orion/dev/source/linker/linker.cpp#81", Symbol = "StaticLinkSaveInfo::Unflatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // VILinkRef reads the LinkRef fields and the VILinkInfo first, so the flags word sits
            // right after them in the stream.
            base.Unflatten(reader, vi, referName);
            // The cast keeps every bit of the Int32 as read, including bits the settings enum does
            // not name.
            this._flags = (VIToStaticVILinkRefSettings)reader.ReadInt32();
            return this;
        }
    }
}
