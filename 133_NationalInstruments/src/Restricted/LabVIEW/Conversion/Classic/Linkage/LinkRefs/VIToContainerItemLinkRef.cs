/*
 * Abstract VIToXLinkRef subtype that declares nothing of its own; VIToContainerItemLinkRefShim and
 * any other subclasses take their reading and dependency behavior from VIToXLinkRef.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/xnodelinkersupport.cpp#3", Symbol = "VIToContainerItemLinkRef")]
    internal abstract class VIToContainerItemLinkRef : VIToXLinkRef
    {
    }
}
