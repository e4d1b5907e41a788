/*
 * Abstract variable link ref for heap-to-container-item links. It adds nothing to
 * HeapToContainerItemLinkRefShim, so subclasses get that shim's behavior unchanged.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
	abstract class VariableLinkRefImpl_HeapToContainerItem : HeapToContainerItemLinkRefShim
	{
	}
}
