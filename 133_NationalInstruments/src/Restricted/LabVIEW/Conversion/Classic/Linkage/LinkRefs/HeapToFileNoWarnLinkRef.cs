/*
 * A heap-to-file link variant with its own LinkRefType tag. It inherits HeapToFileLinkRef's
 * reading and overrides DependencyType with the same extension test its base uses.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "HeapToFileNoWarnLinkRef")]
    [LinkRefType(LinkRefType.HeapToFileNoWarnLinkRef)]
    internal class HeapToFileNoWarnLinkRef : HeapToFileLinkRef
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
