/*
 * Converts global variable reference nodes into new nodes and records each tag name it produces in
 * the conversion context's UsedTags set. A reference is handled only when it has a connector type.
 * Tag refnum references are recognised by a generated project file whose dependency name matches
 * the global's dependency name plus the tag, and for them only the qualified tag name is recorded.
 * Every other reference is marked converted and rebuilt as an absolute IO name node. That node
 * takes over the old terminals and, when there is one, a replacement refnum type. The referenced
 * VI is also reported as a direct file dependency.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Generic = System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using DC = NationalInstruments.Restricted.DataComms;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    /// <summary>
    /// Exported through MEF as a transformer and applied to GlobalReference objects.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    class DataCommsGlobalVariableReferenceConverter : SingleTypeConversionTransformer<GlobalReference>
    {
        /// <summary>
        /// References with no connector type are not transformed by this converter.
        /// </summary>
        protected override bool ShouldTransformOfT(GlobalReference obj)
        {
            return obj.ConnectorType != null;
        }

        /// <summary>
        /// Replaces the reference with a placeholder node named after the global's label text and
        /// carrying the given message.
        /// </summary>
        private void ReplaceWithPlaceholderNode(GlobalReference globalReference, BasicObjectConversionContext context, ConversionMessage message)
        {
            globalReference.ReplaceWithPlaceholderNode(context, GlobalNameFromGlobalReference(globalReference), message);
        }

        /// <summary>
        /// Each step of the label chain may be null, and any null gives an empty string, so callers
        /// never receive null.
        /// </summary>
        private string GlobalNameFromGlobalReference(GlobalReference globalReference)
        {
            return globalReference?.Label?.Text?.Value ?? string.Empty;
        }

        /// <summary>
        /// Takes one of two paths. Tag refnum references only yield a dependency-based name, while
        /// all others get a new absolute IO name node whose display name, minus the IO name prefix,
        /// becomes the tag name. In both cases the resulting name is added to UsedTags as a
        /// QualifiedName.
        /// </summary>
        protected override async Task TransformOfTAsync(GlobalReference obj, BasicObjectConversionContext context)
        {
            // First throws on an empty terminal list, so the reference must have at least one
            // terminal.
            var firstTerminal = obj.Terminals.First();
            // Lists the SystemInternal base types that pass IsTransformable, so the first
            // terminal's type can be found by name.
            var terminalGroup = context.NodeConverter.RunningConverter.DataTypeResolver.BaseTypesInGroup(
                                                                    (int)TypeGroups.BaseTypeGroups.SystemInternal,
                                                                    false,
                                                                    IsTransformable);
            var terminalMocType = terminalGroup.FirstOrDefault(t => t.Name == firstTerminal.TerminalName);
            // A Source terminal makes the new IO name an output, and any other direction makes it
            // an input.
            var portKind = firstTerminal.Direction == TerminalDirection.Source ? (int)IONameConstant.PortKinds.Output : (int)IONameConstant.PortKinds.Input;
            // Resolves the matched base type in the VI's own type system. The cast on the next
            // line throws if its target is not a SystemTypeTarget.
            var firstNodeTerminalType = context.VirtualInstrument.TypeSystem.GetAt(terminalMocType.ResolveType(context.VirtualInstrument.DataTypeResolver));
            var target = (SystemTypeTarget)firstNodeTerminalType.Target;

            string tagName;
            var conversionEntry = context.NodeConverter.RunningConverter.ConversionEntry;
            // The tag refnum check casts the entry's converter to DataCommsGlobalVIConverter, so
            // this converter assumes it runs under that global VI converter.
            if (IsTagRefnumGlobalReference(obj, conversionEntry))
            {
                // tag refnums also need to have their defining vi in the namespace so that e.g. RT Read Multiple Elements knows which tag to read from
                // tag refnum global references are added to their defining virtual instrument by DataCommsTagCreateNewInstructionConverter, so this does not add the GN to the namespace
                tagName = GetTagRefnumName(obj, conversionEntry);
            }
            else
            {
                // make sure node is not re-converted by other converters
                context.MarkAsConverted(obj);

                // The member name is the label text, which is empty when the reference has no
                // label.
                var member = new GlobalNameConstant(GlobalNameFromGlobalReference(obj));

                // The IO name carries the resolved target, the port kind chosen above and the old
                // node's input and output terminal counts.
                var globalName = new IONameConstant(context.VirtualInstrument.TypeSystem,
                                                    member.Name,
                                                    target,
                                                    portKind,
                                                    TerminalParadigm.Dataflow,
                                                    ((Node)obj).InputTerminals.Count,
                                                    ((Node)obj).OutputTerminals.Count);
                globalName.SetIsAbsolute(true);

                // Creates the node with the reference's IONameVersion.
                var newGlobalNode = context.VirtualInstrument.CreateNode<NodeWithTerminalsCollection>(globalName, obj.IONameVersion);
                // Terminals that cannot be carried over become placeholders labelled with the
                // member name instead of failing the conversion.
                context.SubVIObjectConverter.AddAllTerminalsHelper(obj, newGlobalNode, placeholderIfFail: true, placeholderText: member.Name);
                // Placed at the old node's bounds so the diagram layout is kept.
                context.VirtualInstrument.AddNode(newGlobalNode, obj.Bounds);

                // The output terminal adopts the replacement type only when converting the
                // terminal's refnum type produced one.
                if (context.RefnumTypeConversionResults.TryGetValue(terminalMocType, out TypeConversionResult result) && result.ReplacementType != null)
                {
                    context.TypeConversionContext.GetTypeConverter().AdoptNonGenericDescriptor<TerminalNode>(
                                               newGlobalNode.OutputTerminal,
                                               result.ReplacementType);
                }

                var newGlobalNameRef = newGlobalNode.UserDisplayName;
                // TrimStart strips the leading IO name prefix from the display name, so UsedTags
                // holds the bare global name.
                tagName = newGlobalNameRef.TrimStart(NationalInstruments.MocCommon.SourceModel.IONameConstant.IONamePrefix);
            }
            ((DataCommsInstrumentConversionContext)context).UsedTags.Add((QualifiedName)tagName);
        }

        /// <summary>
        /// A tag refnum is detected when the project has a generated file whose dependency name
        /// equals the global's relative dependency name plus the tag name. The converter cast
        /// throws for any other converter type.
        /// </summary>
        private static bool IsTagRefnumGlobalReference(GlobalReference globalReference, ConversionEntry conversionEntry)
        {
            // Like the transform, this reads the first terminal and throws when there are none.
            var firstTerminal = globalReference.Terminals.First();
            var dataCommsConverter = (DataCommsGlobalVIConverter)conversionEntry.Converter;
            // The tag is derived from the first terminal's name, then appended to the global VI's
            // relative dependency name.
            var tagName = dataCommsConverter.GetTagName(firstTerminal.TerminalName);
            var globalDependency = dataCommsConverter.RelativeDependencyName;
            var tagRefnumDependency = globalDependency.Add(tagName);

            // Names are compared by their string forms, so a match needs equal text rather than
            // the same object.
            return conversionEntry.LvdpzFileContents.Project.GeneratedFiles.Any(
                file => file.RelativeDependencyName.ToString() == tagRefnumDependency.ToString());
        }

        /// <summary>
        /// Builds the same dependency name that IsTagRefnumGlobalReference matched, so the recorded
        /// tag refers to the generated file found there.
        /// </summary>
        private static string GetTagRefnumName(GlobalReference globalReference, ConversionEntry conversionEntry)
        {
            var firstTerminal = globalReference.Terminals.FirstOrDefault();
            var dataCommsConverter = (DataCommsGlobalVIConverter)conversionEntry.Converter;
            var tagName = dataCommsConverter.GetTagName(firstTerminal.TerminalName);
            // Like the check above, this builds on the relative dependency name, and the result
            // is the user-visible form.
            var globalDependency = dataCommsConverter.RelativeDependencyName;
            var tagRefnumDependency = globalDependency.Add(tagName);

            return tagRefnumDependency.ToUserVisibleString();
        }

        /// <summary>
        /// Reports the VI that defines the global as a direct core dependency. Nothing is reported
        /// when the target qualified name is empty or no path is available.
        /// </summary>
        public override Generic.IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // The cast throws for objects that are not GlobalReference.
            var globalReference = (GlobalReference)obj;
            var viPath = globalReference.TargetAsPseudopathOrAbsolutePath;
            if (globalReference.TargetQualifiedName.IsEmpty || viPath == null)
            {
                return Enumerable.Empty<FileDependency>();
            }
            return new TargetedDependency(viPath,
                                          globalReference.TargetQualifiedName,
                                          DependencyType.Direct,
                                          DependencyMoc.Core).ToEnumerable();
        }
    }
}
