/*
 * Tagged with the IUseToInstantiationVILinkRef link-ref type. The class adds no members, so its
 * reading and dependency behavior all come from IUseToVILinkRef.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.IUseToInstantiationVILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = "IUseToInstantiationVILinkRef")]
    internal class IUseToInstantiationVILinkRef : IUseToVILinkRef
    {
    }
}
