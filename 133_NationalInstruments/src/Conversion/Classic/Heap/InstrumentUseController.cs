/*
 * Heap object that holds the index of the use node whose tunnels sit in the primary API node's
 * block diagram. It is registered under three class IDs, so heap objects tagged as instrument-use
 * controllers, global reference controllers, or PolyIUseDCO all load as this one type. The index
 * is read from the UseArgumentIndex tag as a 32-bit integer.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.MocCommon.SourceModel;
namespace NationalInstruments.Conversion.Classic.Heap
{
/// <summary>
/// Adding or removing a ClassID attribute here changes which heap object kinds deserialize into
/// this class.
/// </summary>
[ClassID(ClassID.InstrumentUseController)]
[ClassID(ClassID.GlobalReferenceController)]
[ClassID(ClassID.PolyIUseDCO)]
public class InstrumentUseController : BlockDiagramController
{
/// <summary>
/// Gets or sets the index to the InstrumentUse that has the tunnels in the primary
/// API node block diagram.
/// </summary>
[HeapTagName(HeapTagName.UseArgumentIndex)]
[TagDataType(TagDataType.Int32)]
public int ArgumentIndex { get; set; }
}
}
