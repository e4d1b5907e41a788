/*
 * Abstract VIToContainerItemLinkRef subtype with no members; it only adds one more level to that
 * hierarchy.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "VIToContainerItemLinkRefShim")]
    internal abstract class VIToContainerItemLinkRefShim : VIToContainerItemLinkRef
    {
    }
}
