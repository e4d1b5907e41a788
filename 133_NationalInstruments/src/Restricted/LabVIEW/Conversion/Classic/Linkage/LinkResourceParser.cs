/*
 * Parses a VI's link-info resource into link references that are appended to vi.LinkRefs. It
 * checks a public marker, reads the link-object kind, then reads a count followed by a run of
 * extern-tagged entries. LinkRefFactory creates each entry from its type code, and the entry
 * unflattens itself against the VI's qualified name. Format problems are written to the conversion
 * log rather than thrown, and refs read before a problem is found stay in the list.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.ComponentModel.Composition;
using System.Globalization;


namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Extracts the LinkResource from the Linkinformation
    /// resource in the RSRC section.
    /// </summary>
    [Export(typeof(LinkResourceParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LinkResourceParser
    {
        /// <summary>
        /// <see cref="ICompositionHost"/> used to getting shared exported values.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Location for GetLinkRefFromEncodedLinkObj
        /// </summary>
        [Import]
        public LinkRefFactory LinkRefFactory { get; set; }

        /// <summary>
        /// Parse the link Resource.
        /// </summary>
        [ClassicSource("//labview/branches/2011/dev/source/linker/LinkObj.cpp#11")]
        internal void Parse(EndianBinaryReader reader, VirtualInstrumentBase vi, IMessageLog errorLog)
        {

            // A wrong marker is only logged; parsing carries on with the next field.
            if (reader.ReadInt16() != PublicKeyword)
            {
                ConversionLogHelpers.WriteConversionParsingError(vi.Host.GetSharedExportedValue<ConversionLogManager>().Log, "LinkInfo is not public", vi.Path);
            }

            var linkObjectType = (LinkObjType)reader.Read4BytesAsInt32();
            // For an undefined kind, parsing stops here, so no link refs are read or added.
            if (!Enum.IsDefined(typeof(LinkObjType), linkObjectType))
            {
                ConversionLogHelpers.WriteConversionParsingError(vi.Host.GetSharedExportedValue<ConversionLogManager>().Log, string.Format(CultureInfo.InvariantCulture, "Unsupported Linker Resource Type '{0}'.", linkObjectType.EnumToString()), vi.Path);
                return;
            }

            // LinkRef.Unflatten uses this name to turn relative encodings into absolute qualified
            // names.
            var referName = vi.QualifiedName;
            var count = reader.ReadInt32();
            var index = 0;
            short flag;


            if (count > 0)
            {
                flag = reader.ReadInt16();

                // The loop is driven by the flag before each entry, not by count; count is
                // compared only after the loop.
                while (flag == ExternKeyword)
                {
                    ++index;
                    // CreateInstance throws LinkRefNotSupportedException for an unregistered type
                    // code, and that exception is not caught here.
                    var linkRef = LinkRefFactory.CreateInstance((LinkRefType)reader.Read4BytesAsInt32(), errorLog);
                    linkRef.Unflatten(reader, vi, referName);
                    vi.LinkRefs[linkObjectType].Add(linkRef);
                    flag = reader.ReadInt16();
                }
            }
            else
            {
                // With no entries, no flag is read; treating it as the end marker lets the check
                // below pass.
                flag = EndInfoKeyword;
            }

            // Example: count 2 with flags 2, 2, 3 gives index 2 and passes; count 3 with the same
            // flags logs an inconsistency.
            if (index != count || flag != EndInfoKeyword)
            {
                ConversionLogHelpers.WriteConversionParsingError(vi.Host.GetSharedExportedValue<ConversionLogManager>().Log, "Linker info inconsistent for this VI.", vi.Path);
            }
        }

        /// <summary>
        /// Keyword to identify Public.
        /// </summary>
        public static readonly short PublicKeyword = 0x0001;
        /// <summary>
        /// Keyword to identify Extern.
        /// </summary>
        public static readonly short ExternKeyword = 0x0002;
        /// <summary>
        /// Keyword to identify End Of ItemInformation.
        /// </summary>
        public static readonly short EndInfoKeyword = 0x0003;
    }
}
