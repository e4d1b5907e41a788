/*
 * Abstract base for nodes that call a VI. It holds the heap-tagged call data (call offset,
 * parameter table offset and connector type) and derives the call target from the node's
 * block-diagram link reference. Derived classes use the resolved target path, qualified name and
 * function type to choose how to convert. Conversion here only reports the node as not
 * implemented, so subclasses override DoPostTraversalAsync.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.MocCommon.SourceModel;
namespace NationalInstruments.Conversion.Classic.Heap
{
[ClassID(ClassID.InstrumentUseCore)]
[SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Complexity is unavoidable in this case")]
public abstract class InstrumentUseCore : Node
{
/// <summary>
/// Offset from the beginning of the DFIR, where the generated instructions are present
/// </summary>
[HeapTagName(HeapTagName.CallOffset)]
[TagDataType(TagDataType.Int32)]
public int CallOffset { get; set; }
/// <summary>
/// Index into the parameters table for this instance
/// </summary>
[HeapTagName(HeapTagName.ParameterTableOffset)]
[TagDataType(TagDataType.Int32)]
public int ParameterTableOffset { get; set; }
/// <summary>
/// Connector Type for the InstrumentUse
/// </summary>
[HeapTagName(HeapTagName.ConnectorType)]
[TagDataType(TagDataType.TypeID)]
public BaseType ConnectorType { get; set; }
/// <summary>
/// Re-queried on every access, with no caching; the value is null when the node has no IUseToVI
/// link reference on the block diagram.
/// </summary>
internal IUseToVIBaseLinkRef Linkref =>
this.FindLinkRefs<IUseToVIBaseLinkRef>(LinkObjType.BlockDiagramLinkObj).FirstOrDefault();
public LVPath TargetAsPseudopathOrAbsolutePath
{
// Never returns null. An unresolved path, a missing link reference, or a target that only exists
// in memory each give an InvalidPath with an empty path and a reason text. Callers such as the
// pseudopath checks then see a non-pseudopath.
get
{
LVPath result;
if (Linkref != null && this.VI.TryResolveToPseudopathOrAbsolutePath(Linkref.Path, out result))
{
var absolutePath = result as InMemoryFilePath;
if (absolutePath != null) // sub-vi not loaded from disk
{
return new InvalidPath(string.Empty, "InMemoryFile path for target is considered as invalid.");
}
return result;
}
return new InvalidPath(string.Empty, "Could not resolve the path to the target VI, linkref was null");
}
}
[Obsolete("Use TargetAsPseudopathOrAbsolutePath instead")]
public LVPath ResolvedCGPath
{
get { return TargetAsPseudopathOrAbsolutePath; }
}
public QualifiedName TargetQualifiedName
{
get
{
var link = Linkref;
// Gives QualifiedName.Empty rather than null when there is no link reference.
return link == null
? QualifiedName.Empty
: link.QualifiedName;
}
}
/// <summary>
/// Null when the connector type is missing or is some other BaseType. Placeholder terminal mapping
/// and the default terminal mapper then skip signature-based work.
/// </summary>
internal virtual FunctionType GetFunctionType()
{
return ConnectorType as FunctionType;
}
/// <summary>
/// Reports the node as not implemented and completes at once. Derived classes replace this to do
/// real conversion.
/// </summary>
internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
{
NotImplemented(context);
return AsyncHelpers.CompletedTask;
}
/// <summary>
/// Gets the file name being called by this subvi node as described in the classic file.
/// </summary>
public string FileName
{
get
{
// The label text or, when the label or its text is missing, an empty string, never null.
return this.Label?.Text?.Value ?? string.Empty;
}
}
}
}
