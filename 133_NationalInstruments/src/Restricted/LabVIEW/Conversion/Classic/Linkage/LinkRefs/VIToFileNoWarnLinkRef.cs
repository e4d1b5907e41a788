/*
 * A VI-to-file link variant with its own LinkRefType tag. It reads exactly as VIToFileLinkRef does
 * and overrides DependencyType with the same document-extension test.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "VIToFileNoWarnLinkRef")]
    [LinkRefType(LinkRefType.VIToFileNoWarnLinkRef)]
    internal class VIToFileNoWarnLinkRef : VIToFileLinkRef
    {
        public override DependencyType DependencyType
        {
            get
            {
                // Compile when Host treats the last name segment's extension as a document,
                // otherwise Unneeded.
                return QualifiedName.Last.IsDocumentExtension(Host) ? DependencyType.Compile : DependencyType.Unneeded;
            }
        }
    }
}
