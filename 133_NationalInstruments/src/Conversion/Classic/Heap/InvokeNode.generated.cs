/*
 * Converts a LabVIEW invoke node read from the heap into a CurrentGen source-model element during
 * the post-traversal pass. DoPostTraversalAsync first asks DetermineConversionTypeAsync to choose
 * one of five strategy classes behind the private InvokeNodeConversion interface, then runs that
 * strategy on this node. The choice depends on whether the MappingManager has a refnum method
 * matching MethodName and what kind of target that method names. For automation refnums it also
 * depends on settings, a feature toggle and an ActiveX method lookup. Every case that none of
 * these handle ends in a placeholder carrying a conversion message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW InvokeNode
    /// </summary>
    [ClassIDAttribute(ClassID.InvokeNode)]
    public class InvokeNode : HGrowNode, ITerminalNameProvider
    {
        /// <summary>
        /// Strategy contract: each implementation holds the target chosen by
        /// DetermineConversionTypeAsync and turns the given invoke node into its replacement in the
        /// context's VI.
        /// </summary>
        private interface InvokeNodeConversion
        {
            Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode);
        }

        /// <summary>
        /// Used whenever no real conversion applies; the stored message says why the node could not
        /// be converted.
        /// </summary>
        private class PlaceholderConversion : InvokeNodeConversion
        {
            private readonly ConversionMessage _message;
            public PlaceholderConversion(ConversionMessage message)
            {
                _message = message;
            }

            public Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode)
            {
                // Swaps the node for a placeholder whose caption is the invoke node resource text,
                // a colon and MethodName, and attaches the stored message; there is no async work,
                // so it hands back a completed task.
                invokeNode.ReplaceWithPlaceholder(context, ClassicNodeResources.InvokeNode + ": " + invokeNode.MethodName, _message);
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }
        }

        private class ToNodeConversion : InvokeNodeConversion
        {
            private readonly NodeNameTarget _nodeNameTarget;
            public ToNodeConversion(NodeNameTarget nodeNameTarget)
            {
                _nodeNameTarget = nodeNameTarget;
            }

            public Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode)
            {
                // Uses the target's mutation when it is a NodeMutation; otherwise a fresh mutation
                // is created, so the by-name terminal mapper always has one to work with.
                var mutation = _nodeNameTarget.Mutation as NodeMutation ?? NodeMutation.Create(SourceModel.ElementCreateInfo.ForNew);
                ClassicConversionHelpers.AddNodeFromNodeNameTarget(context, invokeNode, _nodeNameTarget, new NodeMutationTerminalMapperByName(invokeNode, mutation));
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }
        }

        private class ToMethodCallConversion : InvokeNodeConversion
        {
            private readonly FileQualifiedNameTarget _fileQualifiedNameTarget;
            public ToMethodCallConversion(FileQualifiedNameTarget fileQualifiedNameTarget)
            {
                _fileQualifiedNameTarget = fileQualifiedNameTarget;
            }

            public async Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode)
            {
                var mutation = _fileQualifiedNameTarget.Mutation as NodeMutation ?? NodeMutation.Create(SourceModel.ElementCreateInfo.ForNew);
                // Same mutation fallback as ToNodeConversion, but the node becomes a VI method
                // call resolved from the file-qualified name, with "NI.LabVIEW.VI" passed to the
                // helper.
                await NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers.AddVIMethodCallFromQualifiedNameTargetAsync(context, invokeNode, _fileQualifiedNameTarget, "NI.LabVIEW.VI", new NodeMutationTerminalMapperByName(invokeNode, mutation));
            }
        }

        private class AutomationRefnumMethodConversion : InvokeNodeConversion
        {
            /// <summary>
            /// Signature of the ActiveX method whose user-defined name matched MethodName; it
            /// becomes the new node's call target.
            /// </summary>
            private readonly ValriTor _targetSignature;

            public AutomationRefnumMethodConversion(ValriTor targetSignature)
            {
                _targetSignature = targetSignature;
            }

            public Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode)
            {
                var automationNode = context.VirtualInstrument.CreateNode<ActiveXMethodCall>();
                automationNode.CallTarget = new ActiveXMethodCallTarget(_targetSignature);

                // Fixed positions: terminals 0 to 3 of the invoke node are taken as refnum in,
                // refnum out, error in and error out, in that order.
                context.TerminalMapping.CreateTerminalMapping(invokeNode.Terminals[0], automationNode.RefnumInTerminal);
                context.TerminalMapping.CreateTerminalMapping(invokeNode.Terminals[1], automationNode.RefnumOutTerminal);
                context.TerminalMapping.CreateTerminalMapping(invokeNode.Terminals[2], automationNode.ErrorInTerminal);
                context.TerminalMapping.CreateTerminalMapping(invokeNode.Terminals[3], automationNode.ErrorOutTerminal);

                // Index 4 is not mapped here; the return value, when the ActiveX method has one,
                // is read from index 5.
                if (automationNode.HasReturnValueTerminal)
                {
                    context.TerminalMapping.CreateTerminalMapping(invokeNode.Terminals[5], automationNode.ReturnValueTerminal);
                }

                // Only wired terminals (those with an owner signal) are matched; each gets the
                // first node terminal that IsConvertedTerminal accepts, and is left unmapped when
                // none does.
                foreach (var currentGenTerminal in invokeNode.Terminals.Where(terminal => (terminal.OwnerSignal != null)))
                {
                    var terminal = automationNode.NodeTerminals.FirstOrDefault(nodeTerminal => IsConvertedTerminal(nodeTerminal, currentGenTerminal));
                    if (terminal != null)
                    {
                        context.TerminalMapping.CreateTerminalMapping(currentGenTerminal, terminal);
                    }
                }

                // The node is added only after mapping, keeping the invoke node's bounds and
                // label.
                context.VirtualInstrument.AddNode(automationNode, invokeNode.Bounds, invokeNode.Label);
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// Decides whether a node terminal is the counterpart of an invoke node terminal.
            /// Input-only or output-only parameters match when the directions agree and the
            /// identifier equals the terminal name unchanged. Otherwise the identifier must equal
            /// the reference-type form built from the name, using the input or output builder to
            /// suit the direction.
            /// </summary>
            private bool IsConvertedTerminal(NodeTerminal nodeTerminal, Terminal currentGenTerminal)
            {
                if ((nodeTerminal.DataType.IsInputOnlyParameter() || nodeTerminal.DataType.IsOutputOnlyParameter()))
                {
                    if (nodeTerminal.Direction == currentGenTerminal.Direction && nodeTerminal.TerminalIdentifier == currentGenTerminal.TerminalName)
                    {
                        return true;
                    }
                }

                if (nodeTerminal.Direction == NationalInstruments.SourceModel.Direction.Input && nodeTerminal.Direction == currentGenTerminal.Direction)
                {
                    if (MethodCallTerminalLayout.MakeInputTerminalIdentifierForReferenceType(currentGenTerminal.TerminalName) == nodeTerminal.TerminalIdentifier)
                    {
                        return true;
                    }
                }
                else if (nodeTerminal.Direction == NationalInstruments.SourceModel.Direction.Output && nodeTerminal.Direction == currentGenTerminal.Direction)
                {
                    if (MethodCallTerminalLayout.MakeOutputTerminalIdentifierForReferenceType(currentGenTerminal.TerminalName) == nodeTerminal.TerminalIdentifier)
                    {
                        return true;
                    }
                }
                // Directions differ, or neither identifier form matched.
                return false;
            }
        }

        private class InlineVIConversion : InvokeNodeConversion
        {
            private readonly MappingTarget _compatibilityVITarget;
            public InlineVIConversion(MappingTarget compatibilityVITarget)
            {
                _compatibilityVITarget = compatibilityVITarget;
            }

            public async Task ConvertInvokeNodeAsync(BasicObjectConversionContext context, InvokeNode invokeNode)
            {
                // The mutation may be null here; then no terminal mapper is passed, instead of
                // creating a fresh mutation as the other strategies do.
                var mutation = _compatibilityVITarget.Mutation as NodeMutation;
                var inlineConverter = new NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining.InlineVIConverter(invokeNode.MethodName, _compatibilityVITarget);
                // The inliner is keyed by MethodName and the compatibility VI target; its result
                // is awaited but not inspected here, with replaceWithPlaceholderOnError set.
                await inlineConverter.TryConvertAsync(context, invokeNode, mutation != null ? new NodeMutationTerminalMapperByName(invokeNode, mutation) : null, replaceWithPlaceholderOnError: true);
            }
        }

        /// <summary>
        /// CurrentGen Invoke Node.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.MethName)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.LongPascalString)]
        public string MethodName
        {
            // Key for both lookups in DetermineConversionTypeAsync: matched with == (ordinal,
            // case-sensitive) against refnum method names and ActiveX user-defined names, and
            // shown in placeholder captions and messages.
            get;
            set;
        }

        /// <summary>
        /// CurrentGen Method Id.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.MethCode)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int MethodCode
        {
            get;
            set;
        }

        /// <summary>
        /// CurrentGen Invoke Flags.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.InvokeFlags)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int InvokeFlags
        {
            get;
            set;
        }

        /// <summary>
        /// List of CurrentGen Property
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.PropList)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<PropItem> PropertyList { get; } = new List<PropItem>();

        /// <summary>
        /// List of CurrentGen Private Data
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.PrivDataList)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<PropItemInfo> PrivateDataList { get; } = new List<PropItemInfo>();

        /// <summary>
        /// Files this node depends on, found by walking the type signature of ObjectManagerID in
        /// the host with full type resolution during the Converting phase.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                return NationalInstruments.Conversion.Classic.Types.TypeDependencyVisitor.FindTypeSignatureDependencies(
                            ObjectManagerID,
                            VI.Host,
                            ConversionPhase.Converting,
                            NationalInstruments.Restricted.Conversion.Classic.Types.TypeResolutionOptions.FullyResolve);
            }
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The strategy must be chosen first, because choosing may commit and reopen the VI
            // transaction before any node is created.
            var invokeNodeConversion = await DetermineConversionTypeAsync(context);
            await invokeNodeConversion.ConvertInvokeNodeAsync(context, this);
        }

        private async Task<InvokeNodeConversion> DetermineConversionTypeAsync(BasicObjectConversionContext context)
        {
            // Null unless the node's object manager type is an automation refnum; this decides the
            // ActiveX checks below.
            var autoRefnum = ObjectManagerID as AutomationRefnumType;

            // Filebasedconvert the invoke node methods
            var refnumMethodSource = VI.Host.GetSharedExportedValue<MappingManager>()
                                                 .FindTypeSources(ObjectManagerID).OfType<RefnumTypeSource>()
                                                 .SelectMany(source => source.Methods)
                                                 .FirstOrDefault(method => method.MethodName == MethodName);

            // A mapped refnum method wins over the ActiveX lookup, except that an automation
            // refnum becomes a placeholder when the settings forbid ActiveX conversion.
            if (refnumMethodSource != null)
            {
                if (autoRefnum != null && !context.Settings.ShouldConvertActiveX())
                {
                    return new PlaceholderConversion(ConversionMessageFactory.InvokeNodeMethodNotSupported(this.MethodName));
                }

                if (refnumMethodSource.Target is NodeNameTarget nodeNameTarget)
                {
                    return new ToNodeConversion(nodeNameTarget);
                }

                if (refnumMethodSource.Target is FileQualifiedNameTarget fqt)
                {
                    return new ToMethodCallConversion(fqt);
                }

                // A mapped method whose target is none of these kinds falls through to the
                // automation checks and, failing those, to the final placeholder.
                if (refnumMethodSource.Target is CompatibilityVIPathTarget || refnumMethodSource.Target is CompatibilityVINameTarget)
                {
                    return new InlineVIConversion(refnumMethodSource.Target);
                }
            }

            // Otherwise, if this is an Automation Refnum, use ActiveXMethodCallTarget conversion target.
            if (autoRefnum != null)
            {
                // With the feature toggle off, or when type conversion fails, an automation refnum
                // gets a TerminalTypeNotSupported placeholder instead of
                // InvokeNodeMethodNotSupported.
                if (NationalInstruments.FeatureToggles.ConversionFeatureToggles.IsActiveXConversionEnabled)
                {
                    //Make sure viFragment is committed to source model before deasync'ing
                    context.VirtualInstrument.CommitTransaction();
                    var autoRefnumValriTorConversionResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, autoRefnum);

                    // Reopens the transaction committed above, whether or not the conversion
                    // succeeded, so later edits happen inside one.
                    context.VirtualInstrument.BeginTransaction();
                    ValriTor convertedType = autoRefnumValriTorConversionResult.ConvertedType;
                    if (autoRefnumValriTorConversionResult.Success)
                    {
                        // Looks up the ActiveX class for the converted type and lists the methods
                        // of its interface GUID; the first whose user-defined name equals
                        // MethodName is taken.
                        var queryParams = context.Host.GetActiveXLibraryManager().FindActiveXClassForValriTor(convertedType).CreateMethods(convertedType.GetInterfaceGuid());
                        var classDef = queryParams.FirstOrDefault(x => x.GetUserDefinedName() == MethodName);

                        // No ActiveX method has a user-defined name matching MethodName, so
                        // FirstOrDefault returned the default ValriTor.
                        if (classDef.Equals(default(ValriTor)))
                        {
                            return new PlaceholderConversion(ConversionMessageFactory.InvokeNodeMethodNotSupported(this.MethodName));
                        }
                        else
                        {
                            return new AutomationRefnumMethodConversion(classDef);
                        }
                    }
                }

                return new PlaceholderConversion(ConversionMessageFactory.TerminalTypeNotSupported(this.MethodName));
            }

            // Reached when the node is not an automation refnum and no usable mapped method was
            // found.
            return new PlaceholderConversion(ConversionMessageFactory.InvokeNodeMethodNotSupported(this.MethodName));
        }

        /// <summary>
        /// Gives the first two terminals the fixed names "reference" and "reference out"; every
        /// other terminal keeps its own TerminalName.
        /// </summary>
        string ITerminalNameProvider.GetTerminalName(Terminal terminal)
        {
            if (terminal == this.Terminals[0])
            {
                return "reference";
            }

            if (terminal == this.Terminals[1])
            {
                return "reference out";
            }
            return terminal.TerminalName;
        }
    }
}
