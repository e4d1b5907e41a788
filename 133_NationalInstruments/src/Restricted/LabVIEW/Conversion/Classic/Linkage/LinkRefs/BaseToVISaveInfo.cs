/*
 * Reads a link save-info record in two steps from one shared reader: first the common base fields
 * (qualified name, path, relative name encoding), then the linkage name and VI signature block
 * that follows them in the stream. The order of reads must match the stream layout, because each
 * read advances the reader.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// Used for HeapToVINamedLinkRef.cpp
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "BaseToVISaveInfo")]
    internal class BaseToVISaveInfo : BasicLinkSaveInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseToVISaveInfo"/> class.
        /// </summary>
        public BaseToVISaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// Gets the <see cref="LinkageNameAndVISignatureSaveInfo"/>.
        /// </summary>
        public LinkageNameAndVISignatureSaveInfo LinkageNameAndVISignatureSaveInfo { get; private set; }

        /// <summary>
        /// Link information
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "BaseToVISaveInfo::UnFlatten")]        
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The base read must run first. It aligns the reader and consumes the name, path and
            // encoding, and it may rebuild the qualified name relative to referName.
            var result = base.Unflatten(reader, vi, referName);
            // Reads the signature block through the type's static parser, passing this instance's
            // error log along.
            this.LinkageNameAndVISignatureSaveInfo = LinkageNameAndVISignatureSaveInfo.Unflatten(reader, this.ErrorLog);
            // Passes the base result through unchanged; the base shown always returns 0.
            return result;
        }
    }
}
