/*
 * Represents a node that calls another VI and turns it into a source-model node during conversion.
 * The target comes from the node's link reference. A cached strategy then decides the output: a
 * standard subVI call, a built-in function, an inlined VI, a node chosen by name, or a placeholder
 * with a message. The strategy is worked out once for each conversion behavior and reused for
 * later traversals. For pseudopath targets, an imported method-call scripter that claims the path
 * takes over both dependency reporting and conversion.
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
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.MocCommon.SourceModel;
namespace NationalInstruments.Conversion.Classic.Heap
{
[ClassID(ClassID.InstrumentUse)]
public class InstrumentUse : InstrumentUseCore
{
#region Constants
internal const string DefaultDomainName = "NI.LabVIEW.VI";
#endregion
/// <summary>
/// Stored in the shared IndicatorOnly flag bit rather than in a field of its own, so it reads and
/// writes the same bit as anything else using that flag.
/// </summary>
public bool ConstantFoldStructure
{
get { return GetFlag(BasicObjectFlag.IndicatorOnly); }
set { SetFlag(BasicObjectFlag.IndicatorOnly, value); }
}
/// <summary>
/// The GrowView object associated with this InstrumentUse.
/// </summary>
[HeapTagName(HeapTagName.GrowViewObj)]
[TagDataType(TagDataType.ScopedObject)]
public GrowViewObject GrowViewObj { get; set; }
/// <summary>
/// Returns the dependencies for the InstrumentUse
/// </summary>
internal override IEnumerable<FileDependency> Dependencies
{
// There are four outcomes. An instance VI gives no dependency, because it is not converted on its
// own. A pseudopath gives either the claiming scripter's dependencies or one compile dependency. A
// path that resolves gives one compile dependency. Anything else, including a missing link
// reference, gives none.
get
{
if (Linkref != null)
{
var relPath = Linkref.Path as RelativePath;
// Instance VIs are keyed by the relative path text, so only relative link paths can match here.
if (relPath != null && VI.InstanceVIs.ContainsKey(relPath.Path))
{
// don't need to look up instance VIs on disk, since we don't have to convert them independently.
return Enumerable.Empty<FileDependency>();
}
LVPath path;
// A pseudopath is checked before trying to resolve the path on disk. Pseudopath targets therefore
// never reach the TryResolvePath branch.
if (LVPathHelper.IsPseudopath(Linkref.Path))
{
// this is a special function, so we need to find out where it maps to and check that file,
// but we don't need to return a dependency for it!
var importedScripter = VI.Host.GetExports<IMethodCallScripter>().FirstOrDefault(import => import.Value.NeedScripting(TargetAsPseudopathOrAbsolutePath));
if (importedScripter != null)
{
return importedScripter.Value.ObjectDependencies(VI.Host, this);
}
else
{
return new TargetedDependency(Linkref.Path, Linkref.QualifiedName, DependencyType.Compile, (this.GetSubVIMoc())).MakeEnumerable();
}
}
else if (VI.TryResolvePath(Linkref.Path, out path))
{
return new TargetedDependency(Linkref.Path, Linkref.QualifiedName, DependencyType.Compile, this.GetSubVIMoc()).MakeEnumerable();
}
}
return Enumerable.Empty<FileDependency>();
}
}
/// <summary>
/// A scripter that claims a pseudopath target does the conversion itself and returns early. Every
/// other node falls through to the cached strategy from GetConversion.
/// </summary>
internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
{
var importedScripters = context.Host.GetExports<IMethodCallScripter>();
if (Linkref != null && LVPathHelper.IsPseudopath(Linkref.Path))
{
var importedScripter = importedScripters.FirstOrDefault(import => import.Value.NeedScripting(TargetAsPseudopathOrAbsolutePath));
if (importedScripter != null)
{
await importedScripter.Value.ScriptMethodCallAsync(context, this);
return;
}
}
await GetConversion(context).ConvertAsync(context, this);
}
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Asserted in static program analysis.")]
public override NationalInstruments.SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
{
var functionType = GetFunctionType();
bool hasFunctionType = functionType != null;
var placeholderNode = ClassicConversionHelpers.AddDummyPlaceholderNode(context, Bounds, Terminals, originalName, replacementMessage, hasFunctionType);
if (hasFunctionType)
{
ClassicConversionHelpers.CreateAndMapTerminalsForPlaceholderSubVI(context, this, placeholderNode, functionType);
}
return placeholderNode;
}
/// <summary>
/// Gives null when the connector type is not a function type. Otherwise it wraps the connector pane
/// built from that signature in a terminal mapper.
/// </summary>
internal INodeTerminalMapper DefaultTerminalMapper
{
get
{
var functionType = GetFunctionType();
if (functionType != null)
{
var connectorPane = new ConnectorPaneForCache(functionType, false);
return new ConnectorPaneNodeTerminalMapper(VI.Host, connectorPane);
}
return null;
}
}
/// <summary>
/// The cache is keyed by the caller's conversion behavior. The same node converted under two
/// behaviors gets two strategies, while repeat conversions under one behavior reuse the first.
/// </summary>
private InstrumentUseConversion GetConversion(BasicObjectConversionContext context)
{
var vi = context.ClassicConverter.ConversionEntry.ConversionBehavior;
InstrumentUseConversion result;
if (!_conversions.TryGetValue(vi, out result))
{
result = DetermineConversionType(context);
_conversions.Add(vi, result);
}
return result;
}
/// <summary>
/// This is the link path's file name without its extension, or a resource string for an unknown
/// subVI when there is no link reference. Placeholder messages use it.
/// </summary>
public virtual string TargetName
{
get
{
return Linkref != null ? LVPathHelper.GetFileNameWithoutExtension(Linkref.Path) : ClassicNodeResources.UnknownSubVI;
}
}
/// <summary>
/// Maps the strategy from GetConversionStrategy onto one of the nested conversion classes. A
/// missing link reference, or a conversion for copy-paste, short-circuits to a placeholder before
/// any strategy is queried.
/// </summary>
protected virtual InstrumentUseConversion DetermineConversionType(BasicObjectConversionContext context)
{
if (Linkref == null || this.VI.Host.GetSharedExportedValue<ConvertSettings>().ForCopyPaste)
{
return new PlaceholderConversion(MissingVIReason.CannotResolvePath);
}
var info = this.GetConversionStrategy(context);
LVPath absolutePath;
// The result of TryResolvePath is ignored. If the path does not resolve, absolutePath stays at
// whatever the out parameter was set to, and only the standard subVI case uses it.
VI.TryResolvePath(Linkref.Path, out absolutePath);
// Pseudopath targets get a domain from GetDomainName. Every other target gets DefaultDomainName.
string domainName = LVPathHelper.IsPseudopath(TargetAsPseudopathOrAbsolutePath)
? this.GetDomainName(TargetAsPseudopathOrAbsolutePath)
: DefaultDomainName;
switch (info.InstrumentUseCoreConversionStrategy)
{
case InstrumentUseCoreConversionStrategy.BuiltInFunctionConversion:
{
{
// The cast is guarded, so a mapping target of any other type is passed on as null.
var fileMapping = info.MappingTarget is FileQualifiedNameTarget
? (FileQualifiedNameTarget)info.MappingTarget
: null;
return new BuiltInFunctionConversion(fileMapping, domainName);
}
}
case InstrumentUseCoreConversionStrategy.InlineVIConversion:
{
return new InlineVIConversion(info.MappingTarget);
}
case InstrumentUseCoreConversionStrategy.PlaceholderConversion:
{
return new PlaceholderConversion(info.MissingVIReason);
}
case InstrumentUseCoreConversionStrategy.ToXNameNodeConversion:
{
var nodeNameMapping = info.MappingTarget is NodeNameTarget
? (NodeNameTarget)info.MappingTarget
: null;
return new ToXNameNodeConversion(nodeNameMapping);
}
case InstrumentUseCoreConversionStrategy.StandardMethodCall:
{
// A standalone file conversion has no project to hold called VIs, so subVI calls become
// placeholders. Targets with the ExtraVILib prefix are reported as channel endpoints instead of
// generic subVIs.
if (context.IsStandaloneFileConversion)
{
var pseudoPath = TargetAsPseudopathOrAbsolutePath as Pseudopath;
if (pseudoPath != null && pseudoPath.PathPrefix == PathParser.ExtraVILibPrefix) // add a built-in channel endpoint primitive
{
return new PlaceholderConversion(MissingVIReason.ChannelEndpointOfStandaloneFile);
}
return new PlaceholderConversion(MissingVIReason.SubVIOfStandaloneFile);
}
return new StandardSubVIConversion(absolutePath, domainName);
}
// ConversionTypeConversion and any unlisted strategy both produce a placeholder with the
// cannot-resolve-path reason.
case InstrumentUseCoreConversionStrategy.ConversionTypeConversion:
default:
{
return new PlaceholderConversion(MissingVIReason.CannotResolvePath);
}
}
}
/// <summary>
/// Constructor
/// </summary>
public InstrumentUse()
{
}
#region Nested types
/// <summary>
/// One subclass exists for each way a call can be converted. DomainName is set by subclass
/// constructors and passed to the method-call resolution by those that use it.
/// </summary>
protected abstract class InstrumentUseConversion
{
/// <summary>
/// Converts the InstrumentUse object to a <see cref="MethodCall"/>.
/// </summary>
/// <param name="context"><see cref="BasicObjectConversionContext"/> of current conversion.</param>
/// <param name="instrumentUse">The InstrumentUse object.</param>
public abstract Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse);
public string DomainName { get; protected set; }
}
protected class StandardSubVIConversion : InstrumentUseConversion
{
private readonly LVPath _absolutePath;
/// <summary>
/// Caches the subVI's conversion entry for each caller entry, so the lookup by file name runs once
/// per caller.
/// </summary>
private readonly Dictionary<ConversionEntry, ConversionEntry> _callerToSubVIEntries = new Dictionary<ConversionEntry, ConversionEntry>();
public StandardSubVIConversion(LVPath absolutePath, string domainName)
{
DomainName = domainName;
_absolutePath = absolutePath;
}
protected ConversionEntry GetSubVIConversionEntry(ConversionEntry callerEntry, InstrumentUse instrumentUse)
{
ConversionEntry result;
if (!_callerToSubVIEntries.TryGetValue(callerEntry, out result))
{
result = instrumentUse.GetConversionEntryForFileName(callerEntry, _absolutePath);
_callerToSubVIEntries[callerEntry] = result;
}
return result;
}
public override Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
{
var callerEntry = context.ClassicConverter.ConversionEntry;
var subVIEntry = GetSubVIConversionEntry(callerEntry, instrumentUse);
// A subVI in the same primary package as the caller only needs its signature converted before the
// call is made; otherwise it must be fully converted. A null subVI entry compares as null, so it
// only counts as the same package when the caller's package is also null.
var convertMode = (subVIEntry?.PrimaryPackage == callerEntry.PrimaryPackage)
? ConversionPhase.ConvertedSignature
: ConversionPhase.Converted;
return new ConversionEntryMethodCallResolution(context, instrumentUse, subVIEntry) { DomainName = DomainName }
.CreateMethodCallAsync(() =>
{
// If the subVI entry is null, or its converter does not generate definitions, the resolver gets a
// null envoy instead of a resolved file.
var definitionGeneratingConverter = subVIEntry?.Converter as DefinitionGeneratingConverter;
return (definitionGeneratingConverter == null)
? Task.FromResult<Envoy>(null)
: context.ClassicConverter.ResolveConversionEntryFileAsync(definitionGeneratingConverter, convertMode);
});
}
}
protected class BuiltInFunctionConversion : InstrumentUseConversion
{
protected FileQualifiedNameTarget FileMapping { get; }
public BuiltInFunctionConversion(FileQualifiedNameTarget fileMapping, string domainName)
{
// The guarded cast in DetermineConversionType can pass null here, which this check rejects.
Verifier.VerifyArgumentIsNotNull(fileMapping, nameof(fileMapping));
DomainName = domainName;
FileMapping = fileMapping;
}
public override async Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
{
await instrumentUse.ConvertToBuiltInFunctionAsync(context, FileMapping);
}
}
private class ToXNameNodeConversion : InstrumentUseConversion
{
private readonly NodeNameTarget _nodeNameTarget;
public ToXNameNodeConversion(NodeNameTarget nodeNameTarget)
{
// Always uses the default domain, whatever the target path is.
DomainName = DefaultDomainName;
_nodeNameTarget = nodeNameTarget;
}
public override Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
{
instrumentUse.ConvertToNodeWithXName(context, _nodeNameTarget);
return AsyncHelpers.CompletedTask;
}
}
[DebuggerDisplay("Missing VI: {_reason}")]
protected class PlaceholderConversion : InstrumentUseConversion
{
private readonly MissingVIReason _reason;
internal PlaceholderConversion(MissingVIReason reason)
{
_reason = reason;
}
public string TargetName { get; set; }
public override Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
{
// The first conversion fixes the name. A TargetName already set, either by a caller or by an
// earlier call, is kept on later calls.
TargetName = TargetName ?? instrumentUse.TargetName;
ConversionMessage message;
switch (_reason)
{
case MissingVIReason.LabVIEWFile:
message = ConversionMessageFactory.SubVINotSupported(TargetName);
break;
case MissingVIReason.PrivateFile:
message = ConversionMessageFactory.PrivateSubVINotSupported(TargetName);
break;
case MissingVIReason.RemovedFile:
message = ConversionMessageFactory.SubVIInRemovedAPI(TargetName);
break;
case MissingVIReason.RemovedExpressNode:
message = ConversionMessageFactory.ExpressVINotSupported(TargetName);
break;
case MissingVIReason.SubVIOfStandaloneFile:
message = ConversionMessageFactory.SubVINotSupportedForStandaloneVI(TargetName);
break;
case MissingVIReason.ChannelEndpointOfStandaloneFile:
message = ConversionMessageFactory.ChannelEndpointsNotSupportedForStandaloneVI();
break;
// CannotResolvePath and any other reason without its own case are reported as a subVI that was not
// found.
default:
message = ConversionMessageFactory.SubVINotFound(TargetName);
break;
}
instrumentUse.ReplaceWithPlaceholderNode(context, TargetName, message);
return AsyncHelpers.CompletedTask;
}
}
protected class InlineVIConversion : InstrumentUseConversion
{
private readonly MappingTarget _compatibilityVITarget;
public InlineVIConversion(MappingTarget compatibilityVITarget)
{
_compatibilityVITarget = compatibilityVITarget;
}
public override async Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
{
// A name-based terminal mapper is given to the inliner only when the mapping target's mutation is
// a NodeMutation; otherwise null is passed.
var nodeMutation = _compatibilityVITarget.Mutation as NodeMutation;
var inlineVIConverter = new InlineVIConverter(instrumentUse.TargetName, _compatibilityVITarget);
await inlineVIConverter.TryConvertAsync(context, instrumentUse, nodeMutation != null ? new NodeMutationTerminalMapperByName(instrumentUse, nodeMutation) : null, true);
}
}
/// <summary>
/// Filled lazily by GetConversion, with one entry per conversion behavior that has converted this
/// node.
/// </summary>
private readonly Dictionary<IVIConversionBehavior, InstrumentUseConversion> _conversions = new Dictionary<IVIConversionBehavior, InstrumentUseConversion>();
#endregion
}
}
